/*
 * Fires five calls from its barrel through the gameplay field, 1.5 seconds apart, after a start
 * delay it can be given, and then stops itself. Init links it to Gameplay. StartBattle resets the
 * counters and adds GameActions to the ManagerFunctions singleton. GameActions, BreakToBack or
 * Free removes it again. The settings menu writes barrel yaw and start delay through SetParam and
 * reads them back as display strings and raw values.
 */
using UnityEngine;

public class Calls : BuildUnit, InterfaceObj, InterfaceObjSetup //Палящий зов
{
	Gameplay game;
	public ParticleSystem particles;
	public GameObject rangeZone;
	InterfaceObjSetup setupINs;
	public Transform gunBarrel;
	public float startDelay;
	bool preloadMode;
	float timePerShot;
	int called;
	float delayTime;
	//
	public void Init(Gameplay g, int n)
	{
		game=g;
		typeBuild = n; //цифра
		life = true;
		
		SetObj ("Calls");
		
		startDelay = 0;
		
		setupINs = GetComponent<InterfaceObjSetup>();
		
		rangeZone.SetActive (false);
	}
	
	public void StartBattle ()
	{
		Singleton<ManagerFunctions>.use.addFunction (GameActions);
		
		preloadMode = true;
		
		timePerShot = 0;
		
		life=true;
		
		called=0;
		// startDelay counts sixtieths of a second, so a value of 90 waits 1.5 seconds before the
		// particles start.
		delayTime=startDelay/60;
	}
	
	public void BreakToBack()
	{
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
		
		particles.Stop();
	}
	
	void GameActions()
	{
		if(preloadMode==true) 
		{
			timePerShot += Time.deltaTime;
			if(timePerShot >= delayTime)
			{
				preloadMode = false;
				timePerShot = 0;
				particles.Play();
			}
		} else 
		{
			timePerShot += Time.deltaTime;
			// Each 1.5 seconds after the delay produces one call. The timer is reset to zero, so
			// any time past 1.5 in that frame is dropped.
			if(timePerShot>=1.5f)
			{
				timePerShot=0;
				
				called++;
				
				game.fieldS.CallsChar(gunBarrel);
				
				// The fifth call ends the unit: it is marked dead and stops ticking, about 7.5
				// seconds after the delay ended.
				if(called>=5)
				{
					particles.Stop();
					life=false;
					Singleton<ManagerFunctions>.use.removeFunction (GameActions);
				}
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
		// The outline shows only while the range zone is hidden, so here it is switched off.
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
		// n2 picks the parameter: 1 is barrel yaw in degrees and 2 is start delay in sixtieths of
		// a second. Any other value is ignored.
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
			// Yaw under 1 or over 358 is pinned to the end labels, because "#" prints an empty
			// string for values that round to 0, and 359.6 would round to 360.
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
