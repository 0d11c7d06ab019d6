/*
 * A turret that waits out a start delay, then fires 30 bullets through Gameplay.SpawnTurret2Bullet
 * while sweeping its barrel side to side and rocking it up and down. When the bullets run out it
 * marks itself dead, tells Gameplay, and winds its rotations down before it stops ticking. SetData
 * resets all timers and saves the barrel rotation that BreakToBack restores.
 */
using UnityEngine;

public class Turret2 : BuildUnit, InterfaceObj, InterfaceObjSetup //турель
{
	public ParticleSystem particles1;
	public GameObject lineAim;
	public GameObject rangeZone;
	Gameplay game;
	Turret2 turret2S;
	Quaternion defaultR;
	InterfaceObjSetup setupINs;
	
	public Transform gunBarrel;
	public Transform barrel;
	public int damage;
	public int bullets;
	public float timePerShot;
	public float startDelay;
	bool preloadMode;
	int status;
	int barrelstatus;
	float slowEndK;
	float rotateTime;
	float timeNewShot;
	float barrelrotateTime;
	float delayTime;
	public Vector3 bulletPos;
	//
	
	
	public void Init(Gameplay g, int n)
	{
		typeBuild = n; //цифра
		game=g;
		turret2S=GetComponent<Turret2>();
		
		setupINs = GetComponent<InterfaceObjSetup>();
		
		SetObj ("Turret2");
		SetSound ("turret2");
		
		life = true;
		
		damage = 20;
		startDelay = 0;
		
		rangeZone.SetActive (false);
		lineAim.SetActive(false);
	}
	
	void SetData()
	{
		life = true;
		
		bullets=30;
		
		timeNewShot=0;
		timePerShot = 0;
		// The yaw counter starts at 20 of its 40, so the first leg is half length and the sweep
		// stays centred on the set yaw.
		barrelrotateTime=5;
		rotateTime=20;
		slowEndK=1;
		
		preloadMode = true;
		
		status=0;
		barrelstatus=0;
		defaultR=gunBarrel.rotation;
		delayTime=startDelay/60;
	}
	
	public void StartBattle ()
	{
		SetData();
		Singleton<ManagerFunctions>.use.addFunction (GameActions);
	}
	
	public void BreakToBack()
	{
		gunBarrel.rotation=defaultR;
		
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
		
		gameObject.SetActive(true);
		
		particles1.Stop();
	}
	
	public void Free()
	{
		
		Singleton<Sounds>.use.RemoveAudioObj (so);
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
	}
	
	void GameActions()
	{
		if(preloadMode==true) 
		{
			timePerShot += Time.deltaTime;
			if(timePerShot >= delayTime)
			{
				preloadMode = false;
				
				particles1.Play();
				so.Play();
			}
		} else 
		{
			//добавление пуль
			timeNewShot+=Time.deltaTime;
			// Subtracting 0.08 keeps leftover time, so fire averages 12.5 shots per second, at
			// most one per frame. Thirty bullets last about 2.4 seconds.
			if(timeNewShot>0.08f)
			{
				timeNewShot-=0.08f;
				
				if(bullets>0) 
				{
					bulletPos=skinT.position;
					// The muzzle point is 1.4 units along the barrel's forward direction from the
					// skin position. It is stored in bulletPos before the spawn call.
					bulletPos+=(gunBarrel.rotation*(Vector3.forward*1.4f));
					game.SpawnTurret2Bullet(turret2S);
					
					bullets--;
					
					if(bullets<=0) 
					{
						life=false;
						particles1.Stop();
						game.TargetCheckTurret2 ();
					}
				}
				
				if(bullets<=0) 
				{
					// After the last bullet, slowEndK falls by 0.05 each 0.08-second tick and
					// scales every rotation below. About 18 steps bring it from 1 to 0.1, which
					// winds the turret down and removes GameActions.
					slowEndK-=0.05f;
					
					if(slowEndK<=0.1f) 
					{
						Singleton<ManagerFunctions>.use.removeFunction (GameActions);
					}
				}
			}
			
			//вращения
			barrel.Rotate(Vector3.forward * Time.timeScale * slowEndK*20);
			
			// These rotations step by Time.timeScale each frame, not by deltaTime, so their speed
			// is per frame. The tilt rocks one way until its counter passes 3, then negates the
			// counter and rocks back until it passes 0, where pitch and roll are snapped to zero.
			if(barrelstatus==0) 
			{
				gunBarrel.Rotate(Vector3.left * Time.timeScale * slowEndK*0.5f);
				
				barrelrotateTime+=Time.timeScale;
				if(barrelrotateTime>3)
				{
					barrelstatus=1;
					barrelrotateTime*=-1;
				}
			} else 
			{
				gunBarrel.Rotate(Vector3.right * Time.timeScale * slowEndK*0.5f);
				
				barrelrotateTime+=Time.timeScale;
				if(barrelrotateTime>0)
				{
					barrelstatus=0;
					barrelrotateTime=0;
					
					gunBarrel.eulerAngles=new Vector3(0, gunBarrel.eulerAngles.y, 0);
				}
			}
			
			if(status==0) 
			{
				gunBarrel.Rotate(Vector3.down * Time.timeScale * slowEndK);
				
				rotateTime+=Time.timeScale;
				if(rotateTime>40)
				{
					status=1;
					rotateTime*=-1;
				}
			}else if(status==1) 
			{
				rotateTime+=Time.timeScale;
				gunBarrel.Rotate(Vector3.up * Time.timeScale * slowEndK);
				
				if(rotateTime>0)
				{
					status=0;
					rotateTime=0;
				}
			}
		}
	}
	

	
	//меню обьекта
	public void SetActionOnClick()
	{
		game.SetSettings(setupINs, objNameID);

		lineAim.SetActive(true);
		rangeZone.SetActive(true);
		// The outline is hidden while the range zone is shown.
		SetOutline(!rangeZone.activeSelf);
	}

	public void ActionObj()
	{
		game.SetSettingsPos();
	}

	public void CloseActionAfterClick()
	{
		lineAim.SetActive(false);
		rangeZone.SetActive(false);
		SetOutline(!rangeZone.activeSelf);
	}
	
	public void SetParam(float n, int n2)
	{
		if(n2==1)
		{
			gunBarrel.eulerAngles=new Vector3(0, n, 0);
		}else if(n2==2)
		{
			startDelay=n;
		}
	}

	public string Param1
	{
		get
		{
			if(gunBarrel.eulerAngles.y<1)
			{
				return "0°";
			} else if(gunBarrel.eulerAngles.y>358)
			{
				return "359°";
			}else 
			{
				return gunBarrel.eulerAngles.y.ToString("#")+"°";
			}
		}
	}

	public string Param2 
	{
		get
		{
			// startDelay is in sixtieths of a second. "0.#" keeps the leading zero, so 30 is shown
			// as "0.5 sec".
			if(startDelay>58)
			{
				return (startDelay/60).ToString("#.#") + " sec";
			}else 
			{
				return (startDelay/60).ToString("0.#") + " sec";
			}
		}
	}
	public float Param1Value
	{
		get{return gunBarrel.eulerAngles.y;}
	}
	public float Param2Value
	{
		get{return startDelay;}
	}
	public Transform GetT
	{
		get{return gunBarrel;}
	}
}
