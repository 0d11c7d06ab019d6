/*
 * A mortar that fires three shots in a cycle. Each cycle waits one second, plays the shot
 * animation and launches the bomb with the current yaw and power, then moves it with Fly each
 * frame for five seconds. The same MortarBomb child is reused for every shot. SetParam sets yaw or
 * power from the settings menu and moves the aim marker to match.
 */
using UnityEngine;

public class Mortar : BuildUnit, InterfaceObj, InterfaceObjSetup //гранатомет
{
	public ParticleSystem boomP;
	InterfaceObjSetup setupINs;
	Gameplay game;
	public Transform gunBarrel;
	public GameObject aim;
	public GameObject rangeZone;
	[HideInInspector]public float powerShot;
	int status; //1 - delay, 2 - shot
	int bullets;
	float timeNewShot;
	public MortarBomb bomb;
	Animator an;
	//
	public void Init(Gameplay g, int n)
	{
		typeBuild = n; //цифра
		
		game=g;
		
		life = true;
		
		powerShot=0;
		
		an=gunBarrel.gameObject.GetComponent<Animator>();
		
		SetObj ("Mortar");
		
		setupINs = GetComponent<InterfaceObjSetup>();
		
		rangeZone.SetActive (false);
		
		bomb.gameObject.SetActive(false);
		
		SetAim();
		
		bomb.game=game;
	}
	
	public void StartBattle()
	{
		life=true;
		bullets=3;
		status=1;
		timeNewShot=0;
		Singleton<ManagerFunctions>.use.addFunction (GameActions);
	}
	
	public void BreakToBack()
	{
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
		
		gameObject.SetActive(true);
		
		an.Play("Idle");
		
		bomb.gameObject.SetActive(false);
	}
	
	void GameActions()
	{
		timeNewShot+=Time.deltaTime;
		
		if(status==1) 
		{
			//delay
			if(timeNewShot>1)
			{
				timeNewShot=0;
				status=2;
				an.Play("Shot");
				
				boomP.Play();
				// Each shot spawns the same bomb again, so a new shot replaces the last one.
				bomb.Spawn(pos, gunBarrel.eulerAngles.y, powerShot);
			}
		} else if(status==2) 
		{
			bomb.Fly();
			
			//update
			if(timeNewShot>5)
			{
				// Each five seconds of flight uses one bullet. With three bullets the mortar stays
				// active for about 18 seconds, since each cycle is 1 plus 5 seconds.
				bullets--;
				//remove
				if(bullets==0) 
				{
					Singleton<ManagerFunctions>.use.removeFunction (GameActions);
					return;
				}
				
				//update
				timeNewShot=0;
				status=1;
			}
		}
	}
	
	public void Free()
	{
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
		
		Singleton<Sounds>.use.RemoveAudioObj (so);
	}
	
	//меню обьекта
	public void SetActionOnClick()
	{
		game.SetSettings(setupINs, objNameID);

		rangeZone.SetActive(true);
		aim.SetActive(true);
		SetOutline(false);
	}
	
	public void ActionObj()
	{
		game.SetSettingsPos();
	}
	
	public void CloseActionAfterClick()
	{
		rangeZone.SetActive(false);
		aim.SetActive(false);
		SetOutline(true);
	}
	
	void SetAim()
	{
		aim.transform.position=pos;
		aim.transform.eulerAngles=gunBarrel.eulerAngles;
		
		// The aim marker sits 30 units ahead along the barrel plus half the power, for example 40
		// units at power 20.
		aim.transform.Translate(Vector3.forward*(30f+0.5f*powerShot));
	}
	
	public void SetParam(float n, int n2)
	{
		if(n2==1)
		{
			gunBarrel.eulerAngles=new Vector3(0, n, 0);
		}else if(n2==2)
		{
			powerShot=n;
		}
		
		SetAim();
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
			// Power is shown offset by 10, so a power of 0 reads as 10.
			return (10 + powerShot).ToString("#");
		}
	}
	public float Param1Value
	{
		get{return gunBarrel.eulerAngles.y;}
	}
	public float Param2Value
	{
		get{return powerShot;}
	}
	public Transform GetT
	{
		get{return gunBarrel;}
	}
}
