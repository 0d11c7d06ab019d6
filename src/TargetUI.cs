/*
 * Tracks battle events and checks them against up to five active mission tasks, updating each
 * task's on-screen progress and recording completions. TargetCounter keeps one counter per event
 * kind; each Set method raises its counter and passes the new total to CheckHonor, which scans the
 * first amountActiveTasks entries of taskData for a matching type string and, once the target
 * condition holds on a still-live task, calls HonorTarget to record the completion and add a
 * reward. TargetUI builds the task list and the active-slot widgets in Init, fills taskData in
 * SetActiveTasks, and scrolls the task panel by drag or mouse wheel through SetRectPos. Init has
 * to run before any counter call, because it creates the activeSlot and taskData entries those
 * calls index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Counters and task matching; activeSlot[k] and taskData[k] always describe the same active task.
/// </summary>
public class TargetCounter: MonoBehaviour {
	private int mine;
	public int alienDamage;
	private int alienDamageType1;
	private int alienDamageType2;
	private int alienDamageType3;
	private int alienDamageType4;
	private int alienDamageType5;
	private int portal;
	public int dead;
	private int tesla;
	private int hypno;
	private int hypnoKill;
	private int turret1;
	private int turret2;
	private int coastDead;
	private int killSide1;
	private int killSide2;
	private int kamikaze;
	private int kamikazeFromPoison;
	private int airStrike;
	private int killPortal;
	private int killPortalTurret;
	private int killPortalMine;
	private int killPortalTesla;
	private int ufo;
	private int portalUfo;
	private int zombie;
	private int zombieUfo;
	private int zombiePortal;
	private int zombieTurret1;
	private int zombieAlien;
	private int zombieHypno;
	private int killSide4;
	private int poisoned;
	private int poisonedKilledOther;
	private int poisonedInfect;
	private int bomb;
	private int bomb30sec;
	private int healing;
	private int slowKill;
	/// <summary>
	/// Set once per battle by SetArmyMeet and read by SetWinResult for the NotMeet task.
	/// </summary>
	public bool armyIsMeet;
	/// <summary>
	/// Within this code it is only reset and read; SetWinResult gives VikingKill only while it is
	/// still false.
	/// </summary>
	public bool dieOutsideCoast;
	public List<ActiveTask> activeSlot = new List<ActiveTask>();
	/// <summary>
	/// Number of leading taskData/activeSlot entries that are live; the lookup loops stop here, so
	/// later entries may hold data from an earlier setup.
	/// </summary>
	protected int amountActiveTasks;
	public List<Task> taskData = new List<Task>();
	protected List<TargetSlot> slot = new List<TargetSlot>();
	public TextMeshProUGUI nText;

	protected Gameplay game;

	/// <summary>
	/// Share of the 540-unit scroll span per task, e.g. 540 / 12 tasks = 45.
	/// </summary>
	protected float distOfOne;
	protected int nOfTasks;
	protected MissionData dataS;
	protected int i;
	/// <summary>
	/// Shared index for CheckHonor, ShowTaskData, ExThisTask and MarkThisTaskToRed, so none of them
	/// may be called from inside another's loop.
	/// </summary>
	private int i2;

	/// <summary>
	/// Index of the last task matched by a lookup; CheckDeadArmies and SetArmyMeet read it right
	/// after ExThisTask sets it.
	/// </summary>
	public int idTask;

	// сброс всех счетчиков
	protected void BreakCounters () {
		mine = 0;
		alienDamage = 0;
		alienDamageType1 = 0;
		alienDamageType2 = 0;
		alienDamageType3 = 0;
		alienDamageType4 = 0;
		alienDamageType5 = 0;
		portal = 0;
		dead = 0;
		turret1 = 0;
		turret2 = 0;
		coastDead = 0;
		killSide1 = 0;
		killSide2 = 0;
		killPortal = 0;
		killPortalMine = 0;
		killPortalTurret = 0;
		killPortalTesla = 0;

		hypno = 0;
		hypnoKill = 0;

		tesla = 0;

		ufo = 0;
		portalUfo = 0;
		airStrike = 0;

		zombie = 0;
		killSide4 = 0;
		zombieUfo = 0;
		zombiePortal = 0;
		zombieTurret1 = 0;
		zombieAlien = 0;
		zombieHypno = 0;

		bomb = 0;
		bomb30sec = 0;
		kamikaze = 0;
		slowKill = 0;
		healing = 0;
		poisoned = 0;
		poisonedInfect = 0;
		kamikazeFromPoison = 0;
		poisonedKilledOther = 0;
		// Flags are cleared too, so SetArmyMeet can fail NotMeet again and SetWinResult judges
		// VikingKill and NotMeet afresh.
		armyIsMeet = false;
		dieOutsideCoast = false;
	}
	// установка результата победы на поле

	public void SetWinResult (int n) {
		// n picks the winning side 1 to 4, and 0 checks AllDead; any other value goes straight to
		// the time and flag checks. SideN gets 1, SideNMore gets the side's army count.
		if (n == 1) {
			CheckHonor("Side1", 1);
			CheckHonor("Side1More", game.nOfArmy1);
		}
		if (n == 2) {
			CheckHonor("Side2", 1);
			CheckHonor("Side2More", game.nOfArmy2);
		}
		if (n == 3) {
			CheckHonor("Side3", 1);
			CheckHonor("Side3More", game.nOfArmy3);
		}
		if (n == 4) {
			CheckHonor("Side4", 1);
			CheckHonor("Side4More", game.nOfArmy4);
		}
		if (n == 0) {
			CheckHonor("AllDead", 1);
		}

		// typeE 1 passes when the rounded-up time is at most the target: 41.2 s becomes 42, so
		// with target 45 the task completes and the slot shows 42 - 45 = -3.
		CheckHonor("TimeStop", Mathf.CeilToInt(game.panelS.timeBattle), 1);// меньше
		// Default typeE 0 passes when the rounded-up time reaches the target.
		CheckHonor("TimeMore", Mathf.CeilToInt(game.panelS.timeBattle));// больше
		if (!dieOutsideCoast) {
			CheckHonor("VikingKill", 1);
		}
		if (!armyIsMeet) {
			CheckHonor("NotMeet", 1);
		}
	}


	// установка счетчиков убийств
	public void SetMine () {
		// Prefix increment, so the first call checks with 1.
		CheckHonor("Mine", ++mine);
	}

	public void SetAlienDamage () {
		CheckHonor("AlienKill", ++alienDamage);
	}

	public void SetAlienDamageType1 () {
		CheckHonor("Enemy1", ++alienDamageType1);
	}

	public void SetAlienDamageType2 () {
		CheckHonor("Enemy2", ++alienDamageType2);
	}

	public void SetAlienDamageType3 () {
		CheckHonor("Enemy3", ++alienDamageType3);
	}

	public void SetAlienDamageType4 () {
		CheckHonor("Enemy4", ++alienDamageType4);
	}

	public void SetAlienDamageType5 () {
		CheckHonor("Enemy5", ++alienDamageType5);
	}

	public void SetPortal () {
		CheckHonor("Portal", ++portal);
	}

	public void SetDead () {
		CheckHonor("Kill", ++dead);
	}

	/// <summary>
	/// For sides 1 to 3, ExThisTask finds the first matching active task and sets idTask, and the
	/// task is failed when that army's count has dropped below its target.
	/// </summary>
	public void CheckDeadArmies () {
		if (ExThisTask("Side1More")) {
			if (game.nOfArmy1 < taskData[idTask].target) {
				activeSlot[idTask].SetFail();
			}
		}
		if (ExThisTask("Side2More")) {
			if (game.nOfArmy2 < taskData[idTask].target) {
				activeSlot[idTask].SetFail();
			}
		}
		if (ExThisTask("Side3More")) {
			if (game.nOfArmy3 < taskData[idTask].target) {
				activeSlot[idTask].SetFail();
			}
		}
	}

	public void SetTurret1 () {
		turret1++;
		CheckHonor("Turret1", turret1);
	}

	public void SetKilledOnCoast () {
		coastDead++;
		CheckHonor("KillCoast", coastDead);
	}

	public void SetKillZombie () {
		killSide4++;
		CheckHonor("KillZombie", killSide4);
	}

	public void SetPortalKill () {
		killPortal++;
		CheckPortalKillSum();
	}

	public void SetPortalKillMine () {
		killPortalMine++;
		CheckHonor("PortalMine", killPortalMine);
		CheckPortalKillSum();
	}

	public void SetPortalKillTesla () {
		killPortalTesla++;
		CheckPortalKillSum();
	}

	public void SetPortalKillTurret () {
		killPortalTurret++;
		CheckHonor("PortalTurret", killPortalTurret);
		CheckPortalKillSum();
	}

	/// <summary>
	/// KillPortal gets the sum of all four portal counters, e.g. 2 plain + 1 mine + 0 tesla + 3
	/// turret = 6.
	/// </summary>
	private void CheckPortalKillSum () {
		CheckHonor("KillPortal", (killPortalTesla+killPortal+killPortalMine+killPortalTurret));
	}

	public void SetTesla () {
		tesla++;
		CheckHonor("Tesla", tesla);
	}

	public void SetHypno () {
		hypno++;
		CheckHonor("Hypno", hypno);
	}

	public void SetHypnoKill () {
		hypnoKill++;
		CheckHonor("HypnoKill", hypnoKill);
	}

	public void SetUfo () {
		ufo++;
		CheckHonor("Ufo", ufo);
	}

	public void SetPortalUfo () {
		portalUfo++;
		CheckHonor("PortalUfo", portalUfo);
	}

	public void SetZombie () {
		zombie++;
		CheckHonor("Zombie", zombie);
	}

	public void SetArmyMeet () {
		// The guard lets the NotMeet failure happen only on the first meeting until BreakCounters
		// clears the flag.
		if (!armyIsMeet) {
			armyIsMeet = true;
			if (ExThisTask("NotMeet")) {
				activeSlot[idTask].SetFail();
			}
		}
	}

	public void SetUfoZombie () {
		zombieUfo++;
		CheckHonor("UfoZombie", zombieUfo);
	}

	public void SetPortalZombie () {
		zombiePortal++;
		CheckHonor("PortalZombie", zombiePortal);
	}

	public void SetTurret1KillZombie () {
		zombieTurret1++;
		CheckHonor("Turret1KillZombie", zombieTurret1);
	}

	public void SetAlienKillZombie () {
		zombieAlien++;
		CheckHonor("AlienKillZombie", zombieAlien);
	}

	public void SetHypnoZombie () {
		zombieHypno++;
		CheckHonor("HypnoZombie", zombieHypno);
	}

	public void SetPoison () {
		CheckHonor("Poison", ++poisoned);
	}

	public void SetBomb () {
		CheckHonor("Bomb", ++bomb);
	}

	public void SetBomb30sec () {
		CheckHonor("Bomb30sec", ++bomb30sec);
	}

	public void SetHealArea (int n) {
		// Adds the amount n rather than 1, so HealArea tracks the total healed.
		healing += n;
		CheckHonor("HealArea", healing);
	}

	public void SetSlowAreaKill () {
		CheckHonor("SlowArea", ++slowKill);
	}


	public void SetTurret2 () {
		CheckHonor("Turret2", ++turret2);
	}

	public void SetKamikaze () {
		CheckHonor("Kamikaze", ++kamikaze);
	}

	public void SetAirStrike () {
		CheckHonor("AirStrike", ++airStrike);
	}

	public void SetPoisonKill () {
		CheckHonor("PoisonKill", ++poisonedKilledOther);
	}

	public void SetHypnoKamikazePoison () {
		CheckHonor("KamikazePoison", ++kamikazeFromPoison);
	}

	public void SetPoisonInfect () {
		CheckHonor("PoisonInfect", ++poisonedInfect);
	}

	// выполнение заданий
	public bool CheckHonor (string n, int r, int typeE = 0) {
		i2 = 0;
		while (i2 < amountActiveTasks) {
			if (taskData[i2].type == n) {
				idTask = i2;
				if ((typeE == 0 && r >= taskData[i2].target) || (typeE == 1 && r <= taskData[i2].target) || (typeE == 2 && r == taskData[i2].target)) {
					if (typeE == 1) {
						activeSlot[i2].dataText.text = (r - taskData[i2].target).ToString();
					} else {
						// Remaining count is shown clamped at 0 once the goal is met or passed.
						if (taskData[i2].target - r > 0) {
							activeSlot[i2].dataText.text = (taskData[i2].target - r).ToString();
						} else {
							activeSlot[i2].dataText.text = "0";
						}
					}
					// A task already completed keeps having its text updated but is never honored
					// twice; SetActiveTasks sets isLife back to true.
					if (taskData[i2].isLife) {
						HonorTarget(taskData[i2].id);
						taskData[i2].isLife = false;
						activeSlot[i2].SetStatus(true);
						return true;
					}
				} else {
					if (typeE == 1) {
						activeSlot[i2].dataText.text = (r - taskData[i2].target).ToString();
					} else {
						// In the unmet branch no clamp is applied; with typeE 2 and r above the
						// target this shows a negative number.
						activeSlot[i2].dataText.text = (taskData[i2].target - r).ToString();
					}
				}
			}
			i2++;
		}
		return false;
	}

	/// <summary>
	/// Updates only the text of the first matching task and sets idTask, without testing
	/// completion.
	/// </summary>
	private bool ShowTaskData (string n, int r, int typeE = 0) {
		i2 = 0;
		while (i2 < amountActiveTasks) {
			if (taskData[i2].type == n) {
				idTask = i2;
				if (typeE == 1) {
					activeSlot[i2].dataText.text = (r - taskData[i2].target).ToString();
				} else {
					activeSlot[i2].dataText.text = (taskData[i2].target - r).ToString();
				}
				return true;
			}
			i2++;
		}
		return false;
	}

	// пометка задания выполненным
	public void HonorTarget (int n) {
		if (Singleton<Saves>.use.save("level"+Main.location+"target"+n) == 0) {
			Singleton<Saves>.use.keep("level"+Main.location+"target"+n, 1);

			// The reward type is read at dataS.nextReward before AddReward runs at the end, and no
			// sound plays for NewLevel or END.
			string rewardType = dataS.tasks.taskRewardType[dataS.nextReward];

			if(rewardType != "NewLevel" && rewardType != "END")
            {
				Singleton<Sounds>.use.So2("questDone", 0.7f);

			}

			// Raises both the per-location completed count and the overall count by one.
			int saveCounter = Singleton<Saves>.use.save("level" + Main.location + "targetCompleted") + 1;
			Singleton<Saves>.use.keep("level" + Main.location + "targetCompleted", saveCounter);
			saveCounter = Singleton<Saves>.use.save("OverallTargetCompleted") + 1;
			Singleton<Saves>.use.keep("OverallTargetCompleted", saveCounter);

			// Refreshes the "completed/total" label, e.g. 4/12.
			nText.text = Singleton<Saves>.use.save("level"+Main.location+"targetCompleted").ToString()+"/"+nOfTasks;


			slot[n-1].SetSlotBG(false);
			dataS.AddReward(false);
		}
	}

	//////////////////////////////////
	//    Заданные виды заданий     //
	//////////////////////////////////
	public bool ExThisTask (string n) {
		i2 = 0;
		while (i2 < amountActiveTasks) {
			if (taskData[i2].type == n) {
				idTask = i2;
				return true;
			}
			i2++;
		}
		return false;
	}

	/// <summary>
	/// Fails only the first task of type n and leaves idTask unchanged.
	/// </summary>
	public void MarkThisTaskToRed (string n) {
		i2 = 0;
		while (i2 < amountActiveTasks) {
			if (taskData[i2].type == n) {
				activeSlot[i2].SetFail();
				return;
			}
			i2++;
		}
	}

	//////////////////////////////////
	//   Скрыть и показать панель   //
	//////////////////////////////////
	public void SetMode (bool n) {
		gameObject.SetActive(n);
	}
}

public class TargetUI : TargetCounter {
	public RectTransform rectT;
	public Transform maskT;
	public TextMeshProUGUI titleText;
	public List<int> activeTasks = new List<int>();
	private List<int> locationTasks = new List<int>();
	public Dictionary<string, Sprite> spritesIcons = new Dictionary<string, Sprite>();

	private GameObject ns;
	private float bottomBorder;
	private float bottomBorder2;
	private DesTask desS;
	private TasksData tasks;
	private bool dragMode;
	private Vector3 dragP;
	private float offsetDrag;
	/// <summary>
	/// Number of active-task widgets created in Init and the upper bound on simultaneously active
	/// tasks.
	/// </summary>
	private const int nOfActiveSlots = 5;
	/// <summary>
	/// The slider handle's anchored y is clamped between border1 and border2, which gives distP =
	/// 540.
	/// </summary>
	private const float border1 = 270f;
	private const float border2 = -270f;
	private float distP;

	public void Init (Gameplay g, MissionData d) {
		game = g;
		distP = Mathf.Abs(border1)+Mathf.Abs(border2);

		gameObject.transform.localPosition = new Vector3(0f, -68f, 0f);
		titleText.text = Singleton<TorvotoTranslate>.use.gMain(6);
		tasks = gameObject.GetComponent<TasksData>();
		// tasks is initialised before numberOf and the task tables are read below.
		tasks.Init();
		game.SetTo();

		dataS = d;
		dataS.tasks = tasks;
		dataS.SetWeapons();
		nOfTasks = tasks.numberOf;
		nText.text = Singleton<Saves>.use.save("level"+Main.location+"targetCompleted").ToString()+"/"+nOfTasks;

		SetTasks();
		i = 1;
		// Task types are indexed from 1 to nOfTasks.
		while (i <= nOfTasks) {
			AddIconToArray(tasks.taskType[i]);
			i++;
		}

		// вычисление нижней границы по количеству активных таргетов
		if (nOfTasks > 9) {
			bottomBorder = 52+((nOfTasks-9)*85)+10;
		} else {
			bottomBorder = 0f;
		}
		bottomBorder2 = nOfTasks * 85;

		distOfOne = distP / nOfTasks;
		TargetUI targetS = gameObject.GetComponent<TargetUI>();
		i = 0;
		// One list slot per task under maskT, given its id locationTasks[i] and its position i.
		while (i < nOfTasks) {
			ns = Instantiate(Resources.Load("Prefabs/UI/TargetSlot"), maskT, false) as GameObject;
			slot.Add(ns.GetComponent<TargetSlot>());
			ns.GetComponent<TargetSlot>().Init(locationTasks[i], i, targetS, tasks);
			i++;
		}
		i = 1;
		// инициализация активных слотов
		while (i <= nOfActiveSlots) {
			ns = Instantiate(Resources.Load("Prefabs/UI/ActiveTaskSlot"), game.canvasT, false) as GameObject;
			activeSlot.Add(ns.GetComponent<ActiveTask>());
			ns.GetComponent<ActiveTask>().Init(i, targetS, tasks);
			taskData.Add(ScriptableObject.CreateInstance<Task>());
			i++;
		}

		ns = Instantiate(Resources.Load("Prefabs/UI/DesTask"), game.canvasT, false) as GameObject;
		desS = ns.GetComponent<DesTask>();
		desS.SetMode(false);
		// Active tasks are filled only after the slots and widgets exist, because SetActiveTasks
		// indexes both lists.
		SetActiveTasks();
		SetMode(false);
	}
	/// <summary>
	/// Ids 1 to nOfTasks in order, so locationTasks[i] equals i + 1.
	/// </summary>
	private void SetTasks () {
		i = 1;
		while (i <= nOfTasks) {
			locationTasks.Add(i);
			i++;
		}
	}

	/// <summary>
	/// Caches one sprite per task type. Some types load a location-specific file, e.g. Side1 at
	/// location 3 loads Textures/Icons/Side1Level3 but is stored under key Side1. The duplicate
	/// check keeps Dictionary.Add from throwing on a repeated type.
	/// </summary>
	private void AddIconToArray (string n) {
		string s = n;
		bool isNew = true;
		foreach (string key in spritesIcons.Keys) {
			if (n == key) {
				isNew = false;
			}
		}
		if (isNew) {
			if (n == "Side1") {
				s = "Side1Level"+Main.location;
			} else if (n == "Side2") {
				s = "Side2Level"+Main.location;
			} else if (n == "Side1More") {
				s = "Side1MoreLevel"+Main.location;
			} else if (n == "Side2More") {
				s = "Side2MoreLevel"+Main.location;
			} else if (n == "NotMeet") {
				s = "NotMeet"+Main.location;
			}
			spritesIcons.Add(n, Resources.Load<Sprite>("Textures/Icons/"+s));
		}
	}

	/// <summary>
	/// Restarts tracking: all counters and flags are cleared and the active tasks are chosen again
	/// from the saved state.
	/// </summary>
	public void ReBreak () {
		BreakCounters();
		SetActiveTasks();
	}

	private void SetActiveTasks () {
		activeTasks.Clear();
		// In sandbox mode every widget is hidden and amountActiveTasks is 0, so all lookups find
		// nothing.
		if (Main.SandBoxMode) {
			i = 0;
			while (i < nOfActiveSlots) {
				activeSlot[i].SetMode(false);
				i++;
			}
			amountActiveTasks = 0;
		} else {
			i = 0;
			while (i < nOfTasks) {
				// A task is unlocked when its id is at most locationArmy * 5; locationArmy 2
				// unlocks ids 1 to 10. The rest get the locked background.
				if (locationTasks[i] <= Main.locationArmy*nOfActiveSlots) {
					slot[i].SetSlotBG(false);
					// Among the unlocked tasks, the first five in id order whose saved flag is 0
					// become active.
					if (activeTasks.Count < nOfActiveSlots && Singleton<Saves>.use.save("level"+Main.location+"target"+locationTasks[i]) == 0) {
						activeTasks.Add(locationTasks[i]);
					}
				} else {
					slot[i].SetSlotBG(true);
				}
				i++;
			}
			amountActiveTasks = activeTasks.Count;
			i = 0;
			// All widgets are hidden first so that widgets left over from a longer previous list
			// disappear.
			while (i < nOfActiveSlots) {
				activeSlot[i].SetMode(false);
				i++;
			}
			i = 0;
			while (i < amountActiveTasks) {
				activeSlot[i].SetMode(true);
				activeSlot[i].SetData(activeTasks[i]);
				taskData[i].type = tasks.taskType[activeTasks[i]];
				taskData[i].target = tasks.taskData[activeTasks[i]];
				taskData[i].id = activeTasks[i];
				taskData[i].isLife = true;
				// A target of 0 shows blank text instead of a number.
				if (taskData[i].target > 0) {
					activeSlot[i].dataText.text = taskData[i].target.ToString();
				} else {
					activeSlot[i].dataText.text = "";
				}
				i++;
			}
		}
	}
	//////////////////////////////////
	//   Скрытие и показ  панели    //
	//////////////////////////////////
	public void BTclose () {
		Singleton<Sounds>.use.So("click");
		game.panelS.CloseAnyTab();
		dragMode = false;
		SetMode(false);
	}
	//////////////////////////////////
	//  Управление перетаскиванием  //
	//////////////////////////////////
	public void BTsliderBegin () {
		dragMode = true;
		// The offset keeps the grab point under the cursor, since Update places the handle at
		// mouse y plus this offset.
		offsetDrag = rectT.position.y - Input.mousePosition.y;
	}
	public void BTsliderEnd () {
		dragMode = false;
	}
	//////////////////////////////////
	//  Показ данных о боевых medal //
	//////////////////////////////////
	public void ShowSlotData (Vector3 n, string desSlot) {
		if (!game.panelS.tabOpened) {
			desS.SetDes(n, desSlot);
		}
	}

	public void CloseSlotData () {
		desS.SetMode(false);
	}

	// открыть панель боевых medal с прокруткой к текущему выбранному
	public void OpenCurrentSlot (int n) {
		if (!game.isTutorial) {
			game.panelS.BTtasks();
			// Maps task n to a mask position; SetRectPos then clamps the handle and recomputes
			// maskT from it. With 12 tasks and n = 5: 272 - 180 + 278 = 370, 1 - 370/552 ≈ 0.33, ×
			// 1020 ≈ 336. The handle goes to 274 - 552 × 336/317 ≈ -311, which is clamped to -270,
			// giving a mask position of 317.
			float pos = bottomBorder2*(1-(272-((n-1)*distOfOne)+278)/552);
			maskT.localPosition = new Vector3(0f, pos, 0f);
			rectT.localPosition = new Vector3(rectT.localPosition.x, 274-552*(pos/bottomBorder), rectT.localPosition.z);
			SetRectPos();
		}
	}

	void Update () {
		if (dragMode) {
			dragP = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
			dragP.y += offsetDrag;
			rectT.position = new Vector3(rectT.position.x, dragP.y, rectT.position.z);
			SetRectPos();
		} else {
			//////////////////////////////////
			//    Управление колесо мыши    //
			//////////////////////////////////
			if (Input.GetMouseButtonDown(1)) {
            	BTclose();
			}
			if (Input.GetAxis("Mouse ScrollWheel") > 0f) {
				rectT.localPosition += new Vector3(0f, 50, 0f);
				SetRectPos();
			}
			if (Input.GetAxis("Mouse ScrollWheel") < 0f) {
				rectT.localPosition -= new Vector3(0f, 50, 0f);
				SetRectPos();
			}
		}
	}

	// переместить положение слотов заданий
	private void SetRectPos () {
		if (rectT.anchoredPosition.y > border1) {
			rectT.anchoredPosition = new Vector3(
				rectT.anchoredPosition.x,
				border1
			);
		}
		if (rectT.anchoredPosition.y < border2) {
			rectT.anchoredPosition = new Vector3(
				rectT.anchoredPosition.x,
				border2
			);
		}
			// Linear map from the handle to the mask: handle at 270 gives 0, handle at -270 gives
			// bottomBorder. With bottomBorder 317, y = 0 gives 317 × 0.5 = 158.5.
			float pos = bottomBorder*(1-(rectT.anchoredPosition.y-border2)/distP);
			maskT.localPosition = new Vector3(0f, pos, 0f);
	}
}
