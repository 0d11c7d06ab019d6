/*
 * A flamethrower that waits out a start delay, then plays its flame particles and sound for a
 * little over five seconds. Meanwhile it asks Gameplay for a damage spawn every 0.1 seconds.
 * StartBattle resets timers and saves the barrel rotation through SetData, then adds GameActions.
 * BreakToBack restores that rotation and removes it. Yaw and delay come from the settings menu
 * through SetParam.
 */
using UnityEngine;

public class Firegun : BuildUnit, InterfaceObj, InterfaceObjSetup //огнемет
{
	public ParticleSystem particles1;
	public GameObject rangeZone;
	Gameplay game;
	Quaternion defaultR;
	InterfaceObjSetup setupINs;
	
	public Transform gunBarrel;
	public float timePerShot;
	public float startDelay;
	public int damage;
	
	bool preloadMode;
	float timeNewShow;
	float timeNewDamage;
	float delayTime;
	//
	
	public void Init(Gameplay g, int n)
	{
		typeBuild = n; //цифра
		game=g;
		
		setupINs = GetComponent<InterfaceObjSetup>();
		
		SetObj ("Firegun");
		SetSound ("turret2");
		
		life = true;
		
		damage = 5;
		
		startDelay = 0;
		
		rangeZone.SetActive (false);
	}
	
	void SetData()
	{
		life = true;
		
		timeNewShow=0;
		timePerShot = 0;
		
		timeNewDamage=0;
		
		preloadMode = true;
		
		// BreakToBack restores the rotation saved here.
		defaultR=gunBarrel.rotation;
		// startDelay counts sixtieths of a second, so 30 means half a second.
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
			//stop
			timeNewShow+=Time.deltaTime;
			// Flames stop once more than five seconds have passed since the delay ended. The unit
			// is then marked dead and stops ticking.
			if(timeNewShow>5)
			{
				particles1.Stop();
				life=false;
				Singleton<ManagerFunctions>.use.removeFunction (GameActions);
			}
			
			//add dmg
			timeNewDamage+=Time.deltaTime;
			// Subtracting 0.1 instead of resetting keeps any leftover time, so damage averages ten
			// spawns per second. No more than one is spawned per frame.
			if(timeNewDamage>0.1f)
			{
				game.SpawnFiregunDamage(this);
				timeNewDamage-=0.1f;
			}
		}
	}
	

	
	//меню обьекта
	public void SetActionOnClick()
	{
		
		
		game.SetSettings(setupINs, objNameID);

		rangeZone.SetActive(true);
		SetOutline(!rangeZone.activeSelf);
	}

	public void ActionObj()
	{
		game.SetSettingsPos();
	}

	public void CloseActionAfterClick()
	{
		rangeZone.SetActive(false);
		SetOutline(!rangeZone.activeSelf);
	}
	
	public void SetParam(float n, int n2)
	{
		if(n2==1)
		{
			// Only yaw is kept. Pitch and roll are zeroed.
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
			// "0.#" keeps the leading zero, so 30 is shown as "0.5 sec".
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
