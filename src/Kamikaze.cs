/*
 * A mine character that waits out a start delay, finds an enemy through Gameplay.GetTarget, runs
 * to it with its navigation agent and explodes. It dies on reaching the target, by losing its life
 * another way, or after 60 seconds of activity. On death it plays its sound at its position,
 * reports to ActionKamikaze and stops ticking. StartBattle resets its state and adds GameActions.
 */
using UnityEngine;

public class Kamikaze : Char, InterfaceObj //мина
{
	public GameObject rangeZone;
	float timePerShot;
	public float startDelay;
	float delayTime;
	float goTime;
	bool preloadMode;
	bool myselfDeath;
	//
	public void InitKamikaze(int n)
	{
		typeBuild = n; //цифра
		
		SetObj ("Kamikaze");
		SetSound ("attackMine");
		
		life = true;
		startDelay = 0;
		skinBuild.transform.localScale=new Vector3(2, 2, 1);
		// The flat skin is laid down on the ground and turned against the object's yaw.
		skinBuild.transform.localEulerAngles=new Vector3(90, - gameObject.transform.eulerAngles.y, 0);
		
		rangeZone.SetActive (false);
	}
	
	public void StartBattle ()
	{
		life = true;
		myselfDeath=false;
		timePerShot = 0;
		goTime = 0;
		// As in the other units, startDelay counts sixtieths of a second.
		delayTime=startDelay/60;
		preloadMode = true;
		Singleton<ManagerFunctions>.use.addFunction (GameActions);
	}

	public void BreakToBack2 ()
	{
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
		
		gameObject.SetActive(true);
	}
	
	public void FreeKamikaze()
	{
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
	}

	void GameActions ()
	{
		if (preloadMode==false) 
		{
			//время жизни
			goTime+=Time.deltaTime;
			if(goTime>60)
			{
				life=false;
			}
			
			//смерть -> взрыв
			if(life==false)
			{
				so.transform.position=skinT.position;
				so.Play();
				
				// myselfDeath tells ActionKamikaze whether the mine blew up on reaching its
				// target, rather than being killed or timing out.
				game.ActionKamikaze(skinT.position, isPoisonedFlag, myselfDeath);
				Singleton<ManagerFunctions>.use.removeFunction (GameActions);
			} else  //не взорвался еще
			{
				if(goMode==true) //-->
				{
					updatePosDestination -= Time.deltaTime;
					if(updatePosDestination < 0)
					{
						// The path is recalculated at most every 0.1 seconds so it follows a
						// moving target.
						updatePosDestination = 0.1f;
						
						agent.CalculatePath(enemyT.position, path);
						agent.path = path;
					}
					
					//враг умер останавливаем
					if(charTarget.life==false)
					{
						goMode=false;
						SetAnCross(anNames.idleAn, 0.5f);
						agent.ResetPath();
					} else 
					{
						//дошел
						if(pathComplete())
						{
							SetDamage(10, false);
							life=false;
							myselfDeath=true;
						}
					}
				} else { //поиск жертвы
					if(game.GetTarget(skinT.position, typeArmy) == true)
					{
						charTarget=game.findCharS;
						SetEnemy(charTarget);
						
						SetAnCross(anNames.runAn, 0.5f);
						goMode=true;
					}
				}
			}
		} else //предварительная настройка
		{
			timePerShot += Time.deltaTime;
			// A mine killed during the delay skips the rest of it, so the next frame handles its
			// explosion.
			if(timePerShot >= delayTime || life==false)
			{
				preloadMode = false;
				goMode=false;
			}
		}
	}

	//меню обьекта
	public void SetActionOnClick()
	{
		rangeZone.SetActive(true);
		SetOutline(false);
	}
	public void ActionObj()
	{
	}
	public void CloseActionAfterClick()
	{
		rangeZone.SetActive(false);
		SetOutline(true);
	}
}
