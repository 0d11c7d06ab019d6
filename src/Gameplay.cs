/*
 * Runs one level's build-and-battle cycle. Awake and Start load the level, navigation, lighting
 * and UI prefabs for Main.location, fill the blood and effect pools, and place the preset armies.
 * The game then switches between build mode and battle mode. In build mode, BuildingActions
 * handles clicks that place, drag, configure and remove objects. In battle mode, per-frame
 * functions registered with ManagerFunctions and timed coroutines apply each placed object's
 * effect to every char in range. StartBattle and BreakBattle switch between the modes, and both go
 * through SetMode, which stops every stored coroutine first. Most loops share the fields i, i2,
 * i3, i4 and charS as indices and scratch, so one such loop must not call code that reuses the
 * same field. EndSimulationCo polls CheckEnd until at most one army is left and nothing is still
 * firing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using NaughtyAttributes;
using UnityEngine.EventSystems;

public class Gameplay : GameBase
{
    /// <summary>
    /// Used as given only when isPrototypeLevel is set. Otherwise SpawnObj replaces it with the
    /// LEVEL prefab for Main.location, and navLevel with the NAV prefab.
    /// </summary>
    [Header("Ссылки на уровень для тестов")]
    public GameObject level;
    public GameObject navLevel;

    [Header("Прототипируем?")]
    public bool isPrototypeLevel;

    [Header("Армия для тестирования")]
    // Заготовка армии для теста
    public GameObject armyTestObj;

    [Header("Тест задания")]
    [Range(0,46)]
    public int taskOrder;

    [Header("Песочница?")]
    public bool testingSandBox;

    //SANDBOX
    [HideInInspector]
    public bool buildMode = true;

    /// <summary>
    /// Type string of the saved object that LoadSlot is reading at the moment.
    /// </summary>
    string nameS = "";
    [Header("Основные ссылки")]
    public CameraMove camS;
    public Transform canvasT;
    public EventSystem eventS;
    public Camera cam;

    /// <summary>
    /// Switched off at the very start of SpawnObj.
    /// </summary>
    public GameObject camEffects;
    //main
    [HideInInspector]
    public bool reArmy = true;
    
    //---
    [Header("Эксперименты")]
    public float powerExp;
    public float radiusExp;

    //---
    [HideInInspector]
    public GameObject zone;
    /// <summary>
    /// Child named ZoneClick of the loaded level. It is hidden on load and shown only while an
    /// object's action tab is open, by BuildingActions or SetConnectToSettingsAfterBuild, and
    /// hidden again by CloseObjTab.
    /// </summary>
    GameObject zoneClick;

    //для создания армии
    [HideInInspector]
    public TabSetupObj setupParamsS;
    /// <summary>
    /// Root named [BUILD], created by SpawnObj. army3 is parented under it with worldPositionStays
    /// false.
    /// </summary>
    [HideInInspector]
    public Transform levelBuild;
    [HideInInspector]
    public Transform army3;

    /// <summary>
    /// Inactive blood decals waiting to be placed. AddBloodPool takes index 0 and removes it from
    /// the list, so the list shrinks during a battle. BreakBattle refills both lists from the
    /// children of the pool containers.
    /// </summary>
    [HideInInspector]
    public List<GameObject> arrBloodPool = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> arrBloodPoolAlien = new List<GameObject>();
    /// <summary>
    /// Containers that own every pooled decal. BreakBattle relies on them still holding all decals,
    /// used or not, to rebuild the two lists.
    /// </summary>
    Transform bloodPools, bloodPoolsAlien;
    [HideInInspector]
    public Transform boomHeroesPool;
    [HideInInspector]
    public Transform objHeroesPool;
    /// <summary>
    /// Each entry is switched with SetMode(true) in StartBattle and SetMode(false) in BreakBattle,
    /// and receives every SetPause call.
    /// </summary>
    public List<InterfaceDecor> arrDecor = new List<InterfaceDecor>();

    /// <summary>
    /// Char chosen by the last GetTarget that returned true. It is left unchanged when GetTarget
    /// finds nothing.
    /// </summary>
    [HideInInspector]
    public Char findCharS;
    //---
    GameObject armies;
    GameObject ns;
    /// <summary>
    /// Set in SpawnMain to this same component and passed to every Init call. It is null until
    /// SpawnMain runs, which is why Start spawns before creating tutorials.
    /// </summary>
    Gameplay game;
    [HideInInspector]
    public List<PoolEffect> zombieEffect = new List<PoolEffect>();
    [HideInInspector]
    public List<PoolEffect> poisonEffect = new List<PoolEffect>();
    [HideInInspector]
    public List<PoolEffect> healEffect = new List<PoolEffect>();
    [HideInInspector]
    public List<PoolEffect> rebornEffect = new List<PoolEffect>();
    [HideInInspector]
    public TabSaves savesS;
    [HideInInspector]
    public LookSee lookS;
    Char charS;
    /// <summary>
    /// Index used only by SetPause, so pausing does not disturb the shared i.
    /// </summary>
    int iP;

    [HideInInspector]
    public List<BlockObj> blockObjs = new List<BlockObj>();

    /// <summary>
    /// Army number of the [ARMY n] node that CreateArmies is walking, 1 or 2. CreateUnit passes it
    /// to Char.Init.
    /// </summary>
    int currentArmyType;

    /// <summary>
    /// Checked by every battle coroutine each tick. A paused tick skips its work but still waits
    /// out its delay.
    /// </summary>
    [HideInInspector]
    public bool isPause;

    //Выбор уровня и сцены
    [Header("Выбор уровня")]
    [ReadOnly]
    public int currentLevel;
    
    [HideInInspector]
    public int typeArmy1;
    [HideInInspector]
    public int typeArmy2;
    float rotationArmy;
    /// <summary>
    /// Next id passed to HonorTarget by the Shift+C test key. It starts at 0 and rises by one per
    /// press.
    /// </summary>
    int nextRewardTestID;

    /// <summary>
    /// Scratch for GetTarget and the Farmy searches. closeArmy stays 0 and closeID stays -1 until
    /// some enemy is taken as the best candidate.
    /// </summary>
    int closeArmy, closeID;
    float minDist, dist;
    /// <summary>
    /// Ids handed out by CreateUnit. Restarting at 1 each time the armies are built gives preset
    /// chars the ids 1..N across both armies.
    /// </summary>
    int nextID;
    /// <summary>
    /// Distance from a blast centre, shared scratch for the mine, bomb, kamikaze, air strike,
    /// grenade and mortar damage loops.
    /// </summary>
    float blastDist;
    GameObject armyNode;

    /// <summary>
    /// Creates the game's shared instances through InitiatorGame if Main.managerDone is not yet
    /// set. It then registers this component as Main.game, copies Main.location into currentLevel
    /// and calls PHManager.use.ClearAll.
    /// </summary>
    private void Awake()
    {
        if (!Main.managerDone) ScriptableObject.CreateInstance<InitiatorGame>().Init();
        Main.game = this;
        
        currentLevel = Main.location;

        PHManager.use.ClearAll();

        // In sandbox, both borders start at 1. border2 adds unitsLocation for every location below
        // Main.location, and border1 adds all but the last of those. Example: location 3 with
        // unitsLocation {4, 5, 6} gives border1 = 1 + 4 + 5 = 10 and border2 = 1 + 4 + 5 + 6 = 16.
        if (Main.SandBoxMode)
        {
            sandboxBorder1 = 1;
            sandboxBorder2 = 1;
            for (int n = 0; n < Main.location; n++)
            {
                sandboxBorder2 += WeaponData.unitsLocation[n];
                if ((n + 1) < Main.location) sandboxBorder1 += WeaponData.unitsLocation[n];
            }
        }
    }

    private void Start()
    {
        // Must run first: it sets game, and the tutorial Init calls below receive game.
        SpawnMain();

        // Tutorials exist only in location 1 outside sandbox. Each one is spawned when its save
        // value is 1, and only TutorialMain sets isTutorial.
        if (!Main.SandBoxMode && Main.location == 1)
        {
            if (Saves.use.save("tutoMain") == 1)
            {
                ns = Instantiate(Resources.Load("Prefabs/UI/Tutorial/TutorialMain")) as GameObject;
                ns.GetComponent<Tutorial1>().Init(game);
                isTutorial = true;
            }

            if (Saves.use.save("tutoTurret") == 1)
            {
                ns = Instantiate(Resources.Load("Prefabs/UI/Tutorial/TutorialObj")) as GameObject;
                ns.GetComponent<TutorialObj>().Init(game, "turret");
            }

            if (Saves.use.save("tutoPortal") == 1)
            {
                ns = Instantiate(Resources.Load("Prefabs/UI/Tutorial/TutorialObj")) as GameObject;
                ns.GetComponent<TutorialObj>().Init(game, "portal");
            }
        }

        gameObject.GetComponent<ChangeFont>().Init();
        // The loader is hidden only after every prefab, army and UI panel above has been created.
        LoaderBg.use.HideLoader();
    }

    void SpawnMain()
    {
        // Holds the parameter values that BuildingActions copies from a pressed object, so they
        // stay available while that object is dragged and rebuilt.
        savedDragS = ScriptableObject.CreateInstance<SavedDragP>();
        game = gameObject.GetComponent<Gameplay>();

        // Corners are half the canvas size around a centred origin. Example: a 1920×1080 canvas
        // gives x from -960 to 960 and y from -540 to 540.
        Main.rCornerX = canvasT.gameObject.GetComponent<RectTransform>().sizeDelta.x / 2;
        Main.lCornerX = -1 * (canvasT.gameObject.GetComponent<RectTransform>().sizeDelta.x / 2);
        Main.downCornerY = -1 * (canvasT.gameObject.GetComponent<RectTransform>().sizeDelta.y / 2);
        Main.upCornerY = canvasT.gameObject.GetComponent<RectTransform>().sizeDelta.y / 2;

        // SpawnObj must come before CreateMission, because CreateArmies and UpdateArmyData use
        // level, lightBase, savesS and statS, which are all created there.
        SpawnObj();
        CreateMission();
    }

    void SpawnObj()
    {
        camEffects.SetActive(false);

        //***********     LOAD ELEMENTS    ************

        ns = Instantiate(Resources.Load("Prefabs/LEVELS/" + "LookSee" + Main.location)) as GameObject;
        lookS = ns.GetComponent<LookSee>();
        lookS.Init(game);

        if (level == null || !isPrototypeLevel) level = Instantiate(Resources.Load("Prefabs/LEVELS/" + "LEVEL" + Main.location)) as GameObject;
        // The level prefab must contain children named [ZONE], [PHYSICS] and ZoneClick; Find
        // returning null would stop SpawnObj here.
        zone = level.transform.Find("[ZONE]").gameObject;
        zone.SetActive(true);

        level.transform.Find("[PHYSICS]").gameObject.SetActive(true);

        zoneClick = level.transform.Find("ZoneClick").gameObject;
        zoneClick.SetActive(false);

        if (navLevel == null || !isPrototypeLevel) navLevel = Instantiate(Resources.Load("Prefabs/LEVELS/" + "NAV" + Main.location)) as GameObject;
        navLevel.GetComponent<NavBase>().CreateNav();

        ns = Instantiate(Resources.Load("Prefabs/LEVELS/" + "LIGHT_" + Main.location)) as GameObject;
        // Each child of the LIGHT prefab is one lighting setup. CreateArmies calls ClearLight and
        // then activates only index Main.locationLight, or index 0 in sandbox.
        lightBase = new GameObject[ns.transform.childCount];
        for (int n = 0; n < ns.transform.childCount; n++) lightBase[n] = ns.transform.GetChild(n).gameObject;

        dataS = gameObject.GetComponent<MissionData>();

        // MissionData comes from this GameObject and is initialised before the UI, because the
        // panel and target UI receive dataS in their Init calls.
        dataS.Init(game);

        //Спавн пула крови в одном объекте
        ns = new GameObject();
        ns.name = "[BLOODPOOL]";
        bloodPools = ns.transform;

        ns = new GameObject();
        ns.name = "[BLOODPOOLALIEN]";
        bloodPoolsAlien = ns.transform;

        ns = new GameObject();
        ns.name = "[BOOMHEROPOOL]";
        boomHeroesPool = ns.transform;

        ns = new GameObject();
        ns.name = "[OBJECTSSTORATE]";
        objHeroesPool = ns.transform;

        ns = new GameObject();
        ns.name = "[BUILD]";
        levelBuild = ns.transform;

        ns = new GameObject();
        ns.name = "[ARMY3]";
        army3 = ns.transform;
        army3.SetParent(levelBuild, false);

        // 600 human and 150 alien decals are created once per scene and never destroyed by this
        // class. Each gets an integer yaw from -180 to 179, and x and z scales from 1.0 to 1.5,
        // since Random.value is in 0..1. Y is flattened to 0.1.
        for (int n = 1; n <= 600; n++)
        {
            ns = Instantiate(Resources.Load("Prefabs/Effect/BloodPool"), bloodPools, false) as GameObject;
            ns.transform.eulerAngles = new Vector3(0, Random.Range(-180, 180), 0);
            ns.transform.localScale = new Vector3(1.0f + (0.5f * Random.value), 0.1f, 1.0f + (0.5f * Random.value));
            ns.SetActive(false);
            arrBloodPool.Add(ns);
        }

        for (int n = 1; n <= 150; n++)
        {
            ns = Instantiate(Resources.Load("Prefabs/Effect/BloodPool2"), bloodPoolsAlien, false) as GameObject;
            ns.transform.eulerAngles = new Vector3(0, Random.Range(-180, 180), 0);
            ns.transform.localScale = new Vector3(1.0f + (0.5f * Random.value), 0.1f, 1.0f + (0.5f * Random.value));
            ns.SetActive(false);
            arrBloodPoolAlien.Add(ns);
        }

        #region hero pool action

        // Only the current location's effect pool is filled. Location 1 gets 10 zombie effects,
        // location 2 gets 10 heal and 10 poison effects, and location 3 gets 50 reborn effects.
        // HealAreaCo and RebornCo, which use two of them, run only in their matching location.
        if (Main.location == 1)
        {
            for (int n = 1; n <= 10; n++)
            {
                ns = Instantiate(Resources.Load("Prefabs/Effect/Zombie"), objHeroesPool, false) as GameObject;
                zombieEffect.Add(ns.GetComponent<PoolEffect>());
                ns.GetComponent<PoolEffect>().Init();
            }
        }

        if (Main.location == 2)
        {
            for (int n = 1; n <= 10; n++)
            {
                ns = Instantiate(Resources.Load("Prefabs/Effect/HealArea"), objHeroesPool, false) as GameObject;
                healEffect.Add(ns.GetComponent<PoolEffect>());
                ns.GetComponent<PoolEffect>().Init();
            }

            for (int n = 1; n <= 10; n++)
            {
                ns = Instantiate(Resources.Load("Prefabs/Effect/Poison"), objHeroesPool, false) as GameObject;
                poisonEffect.Add(ns.GetComponent<PoolEffect>());
                ns.GetComponent<PoolEffect>().Init();
            }
        }

        if (Main.location == 3)
        {
            for (int n = 1; n <= 50; n++)
            {
                ns = Instantiate(Resources.Load("Prefabs/Effect/RebornUnit"), objHeroesPool, false) as GameObject;
                rebornEffect.Add(ns.GetComponent<PoolEffect>());
                ns.GetComponent<PoolEffect>().Init();
            }
        }

        #endregion

        // Every full-screen UI tab is stretched to the canvas size read here.
        Vector2 rect = canvasT.gameObject.GetComponent<RectTransform>().sizeDelta;

        //Spawn stat
        ns = Instantiate(Resources.Load("Prefabs/UI/statArmyTab"), canvasT, false) as GameObject;
        ns.GetComponent<RectTransform>().sizeDelta = rect;
        statS = ns.GetComponent<StatTab>();
        statS.Init(game);

        //create field constructor
        fieldS = gameObject.GetComponent<ConstructorField>();
        fieldS.Init(this);

        //Spawn UIpanel
        ns = Instantiate(Resources.Load("Prefabs/UI/UIpanel"), canvasT, false) as GameObject;
        ns.GetComponent<RectTransform>().sizeDelta = rect;
        panelS = ns.GetComponent<UIpanel>();

        panelS.Init(game, dataS, eventS, cam, zone, rect);

        // The setup tab belongs to the spawned panel, so it can only be initialised after
        // panelS.Init.
        setupParamsS = panelS.setupS;

        setupParamsS.Init(this);

        // The wiki view lives inside the panel's pause screen and is handed to MissionData here.
        dataS.wiki = panelS.pauseS.wikiS;

        fieldS.uiPanel = panelS;

        //Spawn targetUI
        ns = Instantiate(Resources.Load("Prefabs/UI/TargetUI"), canvasT, false) as GameObject;
        targetS = ns.GetComponent<TargetUI>();
        targetS.Init(game, dataS);

        //Spawn SaveTab
        ns = Instantiate(Resources.Load("Prefabs/UI/SavesTab"), canvasT, false) as GameObject;
        savesS = ns.GetComponent<TabSaves>();
        savesS.Init(game);
    }

    public void SetTo()
    {
    }

    /// <summary>
    /// Places the armies, refreshes the counts and stat tab, and then enters build mode.
    /// SetMode(true) comes last because it registers BuildingActions, which expects the field and
    /// armies to exist.
    /// </summary>
    void CreateMission()
    {
        CreateArmies();
        UpdateArmyData();
        SetMode(true);
    }

    /// <summary>
    /// Looks for the nearest enemy of armyType. Armies 3 and up always take the true nearest.
    /// Armies 1 and 2 first skip the first BORDER_FIND enemies met, in list order, and fall back to
    /// the true nearest only when nothing is left after those.
    /// </summary>
    public bool GetTarget(Vector3 pos, int armyType)
    {
        // 999999 means no candidate yet. minDist drops only when a candidate is taken, so in the
        // first pass every enemy closer than this counts toward counterEnemy.
        minDist = 999999;
        closeID = -1;
        closeArmy = 0;

        // Example for armyType 1 with 14 enemies across armies 2–4: the first 10 in list order are
        // skipped, and the nearest of the remaining 4 is returned. With 7 enemies, all are
        // skipped, closeID stays -1, and the second call takes the nearest of the 7.
        if (armyType >= 3) FindEnemy(pos, true, armyType);
        else
        {
            counterEnemy = 0;
            FindEnemy(pos, false, armyType);
            if (closeID < 0) FindEnemy(pos, true, armyType);
        }

        // closeArmy records which list closeID indexes into. Only the last Farmy that improved
        // minDist sets it.
        switch (closeArmy)
        {
            case 1:
                findCharS = arrArmy1[closeID];
                return true;
            case 2:
                findCharS = arrArmy2[closeID];
                return true;
            case 3:
                findCharS = arrArmy3[closeID];
                return true;
            case 4:
                findCharS = arrArmy4[closeID];
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Removes the char with the given id from army list a (1–5) and refreshes its cached count.
    /// Armies 1 and 2 match on myID; armies 3–5 match on the GameObject instance id. Stat slots 0–3
    /// track armies 1–4, and army 5 has none. Only the first match is removed, and an id that is
    /// not found changes nothing.
    /// </summary>
    public void RemoveChar(int id, int a)
    {
        switch (a)
        {
            case 1:
                // The loop is bounded by the cached count and exits right after RemoveAt, so it
                // never reads past the shortened list.
                for (int n = 0; n < nOfArmy1; n++)
                {
                    if (arrArmy1[n].myID == id)
                    {
                        arrArmy1.RemoveAt(n);
                        nOfArmy1 = arrArmy1.Count;
                        statS.SetData(0, nOfArmy1);
                        break;
                    }
                }
                break;
            case 2:
                for (int n = 0; n < nOfArmy2; n++)
                {
                    if (arrArmy2[n].myID == id)
                    {
                        arrArmy2.RemoveAt(n);
                        nOfArmy2 = arrArmy2.Count;
                        statS.SetData(1, nOfArmy2);
                        break;
                    }
                }
                break;
            case 3:
                for (int n = 0; n < nOfArmy3; n++)
                {
                    if (arrArmy3[n].gameObject.GetInstanceID() == id)
                    {
                        arrArmy3.RemoveAt(n);
                        nOfArmy3 = arrArmy3.Count;
                        statS.SetData(2, nOfArmy3);
                        break;
                    }
                }
                break;
            case 4:
                for (int n = 0; n < nOfArmy4; n++)
                {
                    if (arrArmy4[n].gameObject.GetInstanceID() == id)
                    {
                        arrArmy4.RemoveAt(n);
                        nOfArmy4 = arrArmy4.Count;
                        statS.SetData(3, nOfArmy4);
                        break;
                    }
                }
                break;
            case 5:
                for (int n = 0; n < nOfArmy5; n++)
                {
                    if (arrArmy5[n].gameObject.GetInstanceID() == id)
                    {
                        arrArmy5.RemoveAt(n);
                        nOfArmy5 = arrArmy5.Count;
                        break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Counts one more placed unit of kind n and refreshes the panel slots. It returns false once
    /// the limit is reached. Example: with maxUnits[n] = 3 and units[n] = 2, the count becomes 3
    /// and the call returns false.
    /// </summary>
    public bool SetUnitAndCheckLimit(int n)
    {
        dataS.units[n] += 1;
        panelS.RefreshSlotsData();
        if (dataS.units[n] >= dataS.maxUnits[n]) return false;
        return true;
    }

    /// <summary>
    /// Does nothing unless the game is in build mode. The order below matters: reward slots and the
    /// object tab are cleared before the mode switch, physics is turned on, and the cached counts
    /// are filled before the location's battle loops are started.
    /// </summary>
    public void StartBattle()
    {
        if (buildMode == true)
        {
            dataS.DestroyRewardSlots();

            buildMode = false;

            // An open action tab registers per-frame functions, so it has to be closed before
            // build-mode input stops.
            if (tabObjOpened) CloseObjTab();

            SetOutline(false);
            // SetMode(false) stops every stored coroutine and then starts the task timers. The
            // location coroutines are added afterwards by SetLocationRuntimeFunctions(true) at the
            // end of this method, so that clearing does not stop them.
            SetMode(buildMode);
            lookS.OpenLook();

            Physics.autoSimulation = true;

            // ReSpawn is called on every char twice: once with true before the object counts are
            // cached, and once with false after.
            for (i2 = 0; i2 < charsOf; i2++) arrChars[i2].ReSpawn(true);

            // Resetting the counter makes the first blood pool of a battle appear on the fifth
            // AddBlood call.
            nextBloodPool = 0;

            foreach (InterfaceDecor n in arrDecor) n.SetMode(true);

            //cash for action parameters
            nOfMine = arrMine.Count;
            nOfTesla = arrTesla.Count;

            nOfPoison = arrPoison.Count;
            nOfHealArea = arrHealArea.Count;
            nOfPortal = arrPortal.Count;
            nOfHypno = arrHypno.Count;
            nOfSlowArea = arrSlowArea.Count;

            nOfWorm = arrWorm.Count;
            nOfFiregun = arrFiregun.Count;
            nOfDummy = arrDummy.Count;
            nOfCrazy = arrCrazyZone.Count;
            nOfMortar = arrMortar.Count;
            nOfGens = arrGens.Count;
            nOfCalls = arrCalls.Count;
            nOfReborn = arrReborn.Count;

            for (i2 = 0; i2 < charsOf; i2++) arrChars[i2].ReSpawn(false);

            //начать отстрел пушек

            if (Main.location == 1)
            {
                for (int n = 0; n < arrTurret1.Count; n++)
                {
                    arrTurret1[n].StartBattle();
                }

                for (int n = 0; n < arrUfo.Count; n++)
                {
                    arrUfo[n].StartBattle();
                }

                for (int n = 0; n < arrZombieTurret.Count; n++)
                {
                    arrZombieTurret[n].StartBattle();
                }
            }

            if (Main.location == 2)
            {
                for (int n = 0; n < arrBomb.Count; n++)
                {
                    arrBomb[n].StartBattle();
                }

                for (int n = 0; n < arrTurret2.Count; n++)
                {
                    arrTurret2[n].StartBattle();
                }

                for (int n = 0; n < arrKamikaze.Count; n++)
                {
                    arrKamikaze[n].StartBattle();
                }

                for (int n = 0; n < arrAirStrike.Count; n++)
                {
                    arrAirStrike[n].StartBattle();
                }
            }

            if (Main.location == 3)
            {
                for (int n = 0; n < arrWorm.Count; n++)
                {
                    arrWorm[n].StartBattle();
                }

                for (int n = 0; n < arrFiregun.Count; n++)
                {
                    arrFiregun[n].StartBattle();
                }

                for (int n = 0; n < arrDummy.Count; n++)
                {
                    arrDummy[n].StartBattle();
                }

                for (int n = 0; n < arrCrazyZone.Count; n++)
                {
                    arrCrazyZone[n].StartBattle();
                }

                for (int n = 0; n < arrMortar.Count; n++)
                {
                    arrMortar[n].StartBattle();
                }

                for (int n = 0; n < arrCalls.Count; n++)
                {
                    arrCalls[n].StartBattle();
                }

                for (int n = 0; n < arrReborn.Count; n++)
                {
                    arrReborn[n].StartBattle();
                }
            }

            //запуск фуекций

            SetLocationRuntimeFunctions(true);
        }
    }

    /// <summary>
    /// Does nothing unless a battle is running. Returns everything to the state before StartBattle:
    /// unpauses, resets the UI and decor, refills the blood pools, resets or removes chars, puts
    /// back every placed object, destroys spawned effects and bullets, and rebuilds the army lists
    /// from arrChars.
    /// </summary>
    public void BreakBattle()
    {
        if (buildMode == false)
        {
            buildMode = true;

            // Rebuilds the preset armies only when reArmy has been set. Otherwise the existing
            // chars are reset further down.
            CreateArmies();

            PHManager.use.ReSpawnObj();

            // Unpausing also turns physics simulation back on, and SetMode(true) below then takes
            // over input.
            SetPause(false);

            targetS.ReBreak();

            lookS.BreakLook();

            panelS.endSim.SetActive(false);
            panelS.endSimText.gameObject.SetActive(false);

            foreach (InterfaceDecor n in arrDecor) n.SetMode(false);

            //Clear BloodPools
            arrBloodPool.Clear();
            arrBloodPoolAlien.Clear();
            int a = bloodPools.transform.childCount;
            for (int n = 0; n < a; n++)
            {
                ns = bloodPools.transform.GetChild(n).gameObject;

                arrBloodPool.Add(ns);
                ns.transform.eulerAngles = new Vector3(0, Random.Range(-180, 180), 0);
                ns.transform.localScale = new Vector3(1.0f + (0.5f * Random.value), 0.1f, 1.0f + (0.5f * Random.value));
                ns.SetActive(false);
            }
            int b = bloodPoolsAlien.transform.childCount;
            for (int n = 0; n < b; n++)
            {
                ns = bloodPoolsAlien.transform.GetChild(n).gameObject;
                arrBloodPoolAlien.Add(ns);
                ns.transform.eulerAngles = new Vector3(0, Random.Range(-180, 180), 0);
                ns.transform.localScale = new Vector3(1.0f + (0.5f * Random.value), 0.1f, 1.0f + (0.5f * Random.value));
                ns.SetActive(false);
            }

            SetMode(buildMode);

            SetOutline(true);

            // Chars flagged isZombieSpawnInBattle are destroyed and removed, and n-- keeps the
            // index on the element that moved into the freed slot. Example: removing index 4 of 10
            // shifts the old index 5 to 4, and that element is checked next.
            for (int n = 0; n < arrChars.Count; n++)
            {
                arrChars[n].BreakToBack();
                if (arrChars[n].isZombieSpawnInBattle)
                {
                    arrChars[n].Free();
                    Destroy(arrChars[n].gameObject);
                    arrChars.RemoveAt(n);
                    n--;
                }
            }

            // charsOf is refreshed after the removals. The location blocks below then put each
            // placed object back through BreakToBack, or BreakToBack2 for kamikazes.
            charsOf = arrChars.Count;

            //break all type units

            if (Main.location == 1)
            {
                for (int n = 0; n < arrMine.Count; n++) arrMine[n].BreakToBack();

                for (int n = 0; n < arrTurret1.Count; n++) arrTurret1[n].BreakToBack();

                for (int n = 0; n < arrZombieTurret.Count; n++) arrZombieTurret[n].BreakToBack();

                for (int n = 0; n < arrTesla.Count; n++) arrTesla[n].BreakToBack();

                for (int n = 0; n < arrHypno.Count; n++) arrHypno[n].BreakToBack();

                for (int n = 0; n < arrUfo.Count; n++) arrUfo[n].BreakToBack();
            }

            if (Main.location == 2)
            {
                for (int n = 0; n < arrPoison.Count; n++) arrPoison[n].BreakToBack();

                for (int n = 0; n < arrBomb.Count; n++) arrBomb[n].BreakToBack();

                for (int n = 0; n < arrHealArea.Count; n++) arrHealArea[n].BreakToBack();

                for (int n = 0; n < arrSlowArea.Count; n++) arrSlowArea[n].BreakToBack();

                for (int n = 0; n < arrTurret2.Count; n++) arrTurret2[n].BreakToBack();

                for (int n = 0; n < arrKamikaze.Count; n++) arrKamikaze[n].BreakToBack2();

                for (int n = 0; n < arrAirStrike.Count; n++) arrAirStrike[n].BreakToBack();
            }

            if (Main.location == 3)
            {
                for (int n = 0; n < arrWorm.Count; n++) arrWorm[n].BreakToBack();

                for (int n = 0; n < arrFiregun.Count; n++) arrFiregun[n].BreakToBack();

                for (int n = 0; n < arrDummy.Count; n++) arrDummy[n].BreakToBack();

                for (int n = 0; n < arrCrazyZone.Count; n++) arrCrazyZone[n].BreakToBack();

                for (int n = 0; n < arrMortar.Count; n++) arrMortar[n].BreakToBack();

                for (int n = 0; n < arrGens.Count; n++) arrGens[n].BreakToBack();

                for (int n = 0; n < arrCalls.Count; n++) arrCalls[n].BreakToBack();

                for (int n = 0; n < arrReborn.Count; n++) arrReborn[n].BreakToBack();
            }

            // Explosion effects and lightning bolts collected in arrSomeObj, and all live bullets,
            // are destroyed. Their lists are cleared after the zombie effect pool is reset.
            for (int n = 0; n < arrSomeObj.Count; n++) Destroy(arrSomeObj[n]);

            for (int n = 0; n < arrBullet.Count; n++) Destroy(arrBullet[n].gameObject);
            for (int n = 0; n < arrZombieBullet.Count; n++) Destroy(arrZombieBullet[n].gameObject);

            for (int n = 0; n < zombieEffect.Count; n++) zombieEffect[n].BreakToBack();

            nextZombieEffect = 0;

            arrBullet.Clear();
            arrZombieBullet.Clear();
            arrSomeObj.Clear();
            arrArmy1.Clear();
            arrArmy2.Clear();
            arrArmy3.Clear();
            arrArmy4.Clear();
            arrArmy5.Clear();

            // Army lists are rebuilt from the surviving chars by typeArmy. Chars with a typeArmy
            // outside 1–5 are left out of every list.
            for (int n = 0; n < charsOf; n++)
            {
                if (arrChars[n].typeArmy == 1) arrArmy1.Add(arrChars[n]);
                else
                if (arrChars[n].typeArmy == 2) arrArmy2.Add(arrChars[n]);
                else
                if (arrChars[n].typeArmy == 3) arrArmy3.Add(arrChars[n]);
                else
                if (arrChars[n].typeArmy == 4) arrArmy4.Add(arrChars[n]);
                else
                if (arrChars[n].typeArmy == 5) arrArmy5.Add(arrChars[n]);
            }

            UpdateArmyData();
        }
    }

    /// <summary>
    /// Passes the flag to BuildBlock on every outlined object's BuildUnit and on every char of
    /// armies 1 and 2.
    /// </summary>
    public void SetBlockZones(bool n)
    {
        for (int a = 0; a < arrOutline.Count; a++) arrOutline[a].GetBuildUnit().BuildBlock(n);

        for (int a = 0; a < arrArmy1.Count; a++) arrArmy1[a].BuildBlock(n);

        for (int a = 0; a < arrArmy2.Count; a++) arrArmy2[a].BuildBlock(n);
    }

    /// <summary>
    /// Object name of the last clicked or built object, read by RemoveObj and BuildingActions.
    /// </summary>
    string choseType;
    [HideInInspector]
    public int nextZombieEffect, nextHealEffect, nextPoisonEffect, nextrebornEffect;
    
    /// <summary>
    /// Scratch for LoadSlot: slot and pID identify the record being read, and maxP is its exclusive
    /// upper bound.
    /// </summary>
    int objInstance, slot, pID, maxP, armyTypeGroup;
    /// <summary>
    /// Number of chars in the army group that SetArmyObj last selected.
    /// </summary>
    int soldiersN;

    /// <summary>
    /// Clears ManagerFunctions' own functions, then stops and forgets every coroutine stored in
    /// coRoutines. The new mode's functions are therefore added to an empty set. Build mode
    /// registers BuildingActions and plays build music. Battle mode starts the task timers in
    /// SetTargets and plays battle music.
    /// </summary>
    void SetMode(bool isBuild)
    {
        ManagerFunctions.use.ClearOwnFunctions();

        //clear coroutines
        foreach (Coroutine n in coRoutines.Values) StopCoroutine(n);
        coRoutines.Clear();

        if (isBuild)
        {
            Sounds.use.StopAllSounds();

            panelS.SetMode(true);

            ManagerFunctions.use.addFunction(BuildingActions);

            // In build mode this stops EndSimulationCo and unregisters the location's per-frame
            // battle functions.
            SetLocationRuntimeFunctions(false);

            Music.use.MusicStart("musicBuild1");
        }
        else
        {
            panelS.SetMode(false);

            ManagerFunctions.use.removeFunction(BuildingActions);

            SetTargets();

            // Location 2 has its own battle track. Locations 1, 3 and any other share
            // musicBattle1.
            if(Main.location == 1) Music.use.MusicStart("musicBattle1");
            else if (Main.location == 2) Music.use.MusicStart("musicBattle2");
            else Music.use.MusicStart("musicBattle1");
        }
    }

    /// <summary>
    /// Starts a timer coroutine for each task type the target UI reports as active, then runs the
    /// location's TargetCheck calls.
    /// </summary>
    void SetTargets()
    {
        // The AlienTime timer starts only when army 3 has at least one char at this moment.
        if (targetS.ExThisTask("AlienTime") && nOfArmy3 > 0) coRoutines.Add("AlienTime", StartCoroutine(TaskAlienTime()));

        if (targetS.ExThisTask("TimeStop"))
        {
            // TimeStop receives the target value of the task at targetS.idTask.
            int n = targetS.taskData[targetS.idTask].target;
            coRoutines.Add("TimeStop", StartCoroutine(TaskTimeStop(n)));
        }

        if (targetS.ExThisTask("NotMeetTime"))
        {
            coRoutines.Add("NotMeetTime", StartCoroutine(TaskNotMeetTime()));
        }

        if (targetS.ExThisTask("KamikazeTime"))
        {
            coRoutines.Add("KamikazeTime", StartCoroutine(TimerKamikazeTime()));
        }

        if(targetS.ExThisTask("KillNoArmy"))
        {
            coRoutines.Add("KillNoArmy", StartCoroutine(TimerKillNoArmy()));
        }

        if (Main.location == 1)
        {
            TargetCheckTurret1();
            TargetCheckMine();
            TargetCheckPortal();
            TargetCheckEnemy1();
            TargetCheckEnemy2();
            TargetCheckAliens();
            TargetCheckHypno();
            TargetCheckUfo();
            TargetCheckZombie();
            TargetCheckTesla();
        }
        if (Main.location == 2)
        {
            TargetCheckEnemy3();
            TargetCheckEnemy4();
            TargetCheckEnemy5();
            TargetCheckHealArea();
            TargetCheckBomb();
            TargetCheckPoison();
            TargetCheckSlowArea();
            TargetCheckKamikaze();
            TargetCheckAirStrike();
            TargetCheckTurret2();
        }
    }

    /// <summary>
    /// Reports the result and freezes the end state. Each non-empty army among 1–4 is reported to
    /// SetWinResult, and 0 is reported when all four are empty. Example: armies 1 and 3 left gives
    /// SetWinResult(1) and then SetWinResult(3). Every living char gets SetWin.
    /// </summary>
    void SetEndBattle()
    {
        print("BATTLE END");

        if (nOfArmy1 == 0 && nOfArmy2 == 0 && nOfArmy3 == 0 && nOfArmy4 == 0) targetS.SetWinResult(0);
        if (nOfArmy1 > 0) targetS.SetWinResult(1);
        if (nOfArmy2 > 0) targetS.SetWinResult(2);
        if (nOfArmy3 > 0) targetS.SetWinResult(3);
        if (nOfArmy4 > 0) targetS.SetWinResult(4);

        for (int n = 0; n < charsOf; n++)
        {
            if (arrChars[n].life) arrChars[n].SetWin();
        }

        panelS.endSim.SetActive(true);
        panelS.endSimText.gameObject.SetActive(true);

        ManagerFunctions.use.removeFunction(panelS.TimeActions);

        // This also stops the EndSimulationCo loop that led here, so CheckEnd is not polled again
        // this battle.
        SetLocationRuntimeFunctions(false);
    }

    void FindEnemy(Vector3 pos, bool takeAny, int armyType)
    {
        // Searches the armies among 1–4 that differ from armyType. Any other value, such as 5,
        // searches only armies 1 and 2. Army 5 is never searched.
        switch(armyType)
        {
            case 1:
                Farmy2(pos, takeAny);
                Farmy3(pos, takeAny);
                Farmy4(pos, takeAny);
                break;
            case 2:
                Farmy1(pos, takeAny);
                Farmy3(pos, takeAny);
                Farmy4(pos, takeAny);
                break;
            case 3:
                Farmy1(pos, takeAny);
                Farmy2(pos, takeAny);
                Farmy4(pos, takeAny);
                break;
            case 4:
                Farmy1(pos, takeAny);
                Farmy2(pos, takeAny);
                Farmy3(pos, takeAny);
                break;
            default:
                Farmy1(pos, takeAny);
                Farmy2(pos, takeAny);
                break;
        }
    }

    /// <summary>
    /// The shared fields i, dist, minDist, closeID and closeArmy carry state across the Farmy calls.
    /// Nothing that also uses i may run between them.
    /// </summary>
    void Farmy1(Vector3 pos, bool takeAny)
    {
        for (i = 0; i < nOfArmy1; i++)
        {
            dist = Vector3.Distance(pos, arrArmy1[i].skinT.position);
            if (dist < minDist)
            {
                // continue leaves minDist at its start value, so while counterEnemy is at most
                // BORDER_FIND every enemy is counted and dropped, whatever its distance.
                if (!takeAny)
                {
                    counterEnemy++;
                    if (counterEnemy <= BORDER_FIND) continue;
                }

                minDist = dist;
                closeID = i;
                closeArmy = 1;
            }
        }
    }

    /// <summary>
    /// Same search as Farmy1 over arrArmy2, tagging the candidate with closeArmy 2.
    /// </summary>
    void Farmy2(Vector3 pos, bool takeAny)
    {
        for (i = 0; i < nOfArmy2; i++)
        {
            dist = Vector3.Distance(pos, arrArmy2[i].skinT.position);
            if (dist < minDist)
            {
                if (!takeAny)
                {
                    counterEnemy++;
                    if (counterEnemy <= BORDER_FIND) continue;
                }
                minDist = dist;
                closeID = i;
                closeArmy = 2;
            }
        }
    }

    /// <summary>
    /// Same search as Farmy1 over arrArmy3, tagging the candidate with closeArmy 3.
    /// </summary>
    void Farmy3(Vector3 pos, bool takeAny)
    {
        for (i = 0; i < nOfArmy3; i++)
        {
            dist = Vector3.Distance(pos, arrArmy3[i].skinT.position);
            if (dist < minDist)
            {
                if (!takeAny)
                {
                    counterEnemy++;
                    if (counterEnemy <= BORDER_FIND) continue;
                }

                minDist = dist;
                closeID = i;
                closeArmy = 3;
            }
        }
    }

    /// <summary>
    /// Same search as Farmy1 over arrArmy4, tagging the candidate with closeArmy 4.
    /// </summary>
    void Farmy4(Vector3 pos, bool takeAny)
    {
        for (i = 0; i < nOfArmy4; i++)
        {
            dist = Vector3.Distance(pos, arrArmy4[i].skinT.position);
            if (dist < minDist)
            {
                if (!takeAny)
                {
                    counterEnemy++;
                    if (counterEnemy <= BORDER_FIND) continue;
                }

                minDist = dist;
                closeID = i;
                closeArmy = 4;
            }
        }
    }

    /// <summary>
    /// In sandbox, only light 0 is switched on and no armies are placed. Otherwise the preset
    /// armies are built only when reArmy is set, and reArmy is cleared so later BreakBattle calls
    /// keep the existing chars.
    /// </summary>
    void CreateArmies()
    {
        if(Main.SandBoxMode)
        {
            ClearLight();
            lightBase[0].SetActive(true);
            return;
        }
        
        if (reArmy)
        {
            ClearLight();
            lightBase[Main.locationLight].SetActive(true);
            reArmy = false;

            // When armies already exist, every char is freed and reset. Armies 3–5 are gathered
            // back from arrChars. The field is cleared, and armies 1 and 2 are dropped together
            // with the old armies object before the new one is loaded.
            if (armies != null)
            {
                // The re-army tutorial appears only while its save value is 1, and saving 2 keeps
                // it from appearing again.
                if (Saves.use.save("tutoReArmy") == 1)
                {
                    ns = Instantiate(Resources.Load("Prefabs/UI/Tutorial/TutorialObj")) as GameObject;
                    ns.GetComponent<TutorialObj>().Init(game, "rearmy");
                    Saves.use.keep("tutoReArmy", 2);
                }

                savesS.RemoveSlots();

                for (i2 = 0; i2 < arrChars.Count; i2++)
                {
                    arrChars[i2].Free();
                    arrChars[i2].BreakToBack();
                }

                arrArmy3.Clear();
                arrArmy4.Clear();

                for (i2 = 0; i2 < charsOf; i2++)
                {
                    if (arrChars[i2].typeArmy == 3) arrArmy3.Add(arrChars[i2]);
                    else
                    if (arrChars[i2].typeArmy == 4) arrArmy4.Add(arrChars[i2]);
                    else
                    if (arrChars[i2].typeArmy == 5) arrArmy5.Add(arrChars[i2]);
                }

                ClearField();

                arrArmy1.Clear();
                arrArmy2.Clear();
                arrChars.Clear();

                Destroy(armies);
            }

            // Example path: location 2 with locationArmy 3 loads Prefabs/Army/Level2/ARMIES_3
            // under the level object.
            if(armyTestObj == null) armies = Instantiate(Resources.Load("Prefabs/Army/Level" + Main.location + "/" + "ARMIES_" + Main.locationArmy), level.transform, false) as GameObject;
            else armies = armyTestObj;

            int a = armies.transform.childCount;
            nextID = 1;

            // The shared fields i, i2 and i4 index the army node, group and soldier, and
            // SetArmyObj and CreateUnit read i2 and i4 directly, so nothing between them may reuse
            // those fields. Children with other names are ignored.
            for (i = 0; i < a; i++)
            {
                armyNode = armies.transform.GetChild(i).gameObject;

                if (armyNode.name == "[ARMY 1]")
                {
                    iH = armyNode.transform.childCount;
                    currentArmyType = 1;

                    for (i2 = 0; i2 < iH; i2++)
                    {
                        SetArmyObj();

                        for (i4 = 0; i4 < soldiersN; i4++)
                        {
                            CreateUnit();
                            arrArmy1.Add(charS);
                        }
                    }
                }

                if (armyNode.name == "[ARMY 2]")
                {
                    iH = armyNode.transform.childCount;
                    currentArmyType = 2;

                    for (i2 = 0; i2 < iH; i2++)
                    {
                        SetArmyObj();

                        for (i4 = 0; i4 < soldiersN; i4++)
                        {
                            CreateUnit();
                            arrArmy2.Add(charS);
                        }
                    }
                }
            }

            // The counts are cached here because GetTarget, RemoveChar and the battle loops use
            // these fields as loop bounds.
            nOfArmy1 = arrArmy1.Count;
            nOfArmy2 = arrArmy2.Count;
            nOfArmy3 = arrArmy3.Count;
            nOfArmy4 = arrArmy4.Count;
            nOfArmy5 = arrArmy5.Count;
            charsOf = arrChars.Count;
        }
    }

    /// <summary>
    /// Selects group i2 of armyNode, reads its army type and soldier count, and calls
    /// CheckSetRotationArmy once for the whole group before any of its units is created.
    /// </summary>
    void SetArmyObj()
    {
        typeObjs = armyNode.transform.GetChild(i2).gameObject;

        armyTypeGroup = typeObjs.GetComponent<InterfaceArmyType>().GetArmyType;
        soldiersN = typeObjs.transform.childCount;

        //any object rotation.....
        CheckSetRotationArmy();
    }

    void CreateUnit()
    {
        // Float Random.Range includes both ends, so the rotation lies from minArmyRotation to
        // maxArmyRotation.
        rotationArmy = Random.Range(minArmyRotation, maxArmyRotation);

        // The char is the existing child i4 of the group. It is initialised in place rather than
        // instantiated.
        charS = typeObjs.transform.GetChild(i4).gameObject.GetComponent<Char>();
        charS.Init(game, armyTypeGroup, currentArmyType, nextID, boomHeroesPool, objHeroesPool, rotationArmy, false);

        //any object char parameters....
        if (Main.HasComponent<SetSpecialAttackDist>(typeObjs)) charS.shotDist = typeObjs.GetComponent<SetSpecialAttackDist>().newDist;

        // nextID increases once per created char, so ids follow creation order across both armies.
        arrChars.Add(charS);
        nextID++;
    }

    /// <summary>
    /// Recounts armies 1–4 and updates stat slots 0–2 for armies 1–3, then calls CheckZombieSlot.
    /// </summary>
    void UpdateArmyData()
    {
        nOfArmy1 = arrArmy1.Count;
        nOfArmy2 = arrArmy2.Count;
        nOfArmy3 = arrArmy3.Count;
        nOfArmy4 = arrArmy4.Count;

        statS.SetData(0, nOfArmy1);
        statS.SetData(1, nOfArmy2);
        statS.SetData(2, nOfArmy3);

        CheckZombieSlot();
    }

    /// <summary>
    /// Ends the battle only when nothing can still change the outcome. No bullet may be in flight.
    /// No turret 1 or 2, call or kamikaze may still be alive. Every UFO and air strike must report
    /// that it has ended. At most one of armies 1–4 may still have chars.
    /// </summary>
    void CheckEnd()
    {
        if (arrBullet.Count > 0) return;

        for (int n = 0; n < arrTurret1.Count; n++)
        {
            if (arrTurret1[n].life)
            {
                print("turret 1 not end");
                return;
            }
        }

        for (int n = 0; n < arrUfo.Count; n++)
        {
            if (!arrUfo[n].isEnd)
            {
                print("ufo not end");
                return;
            }
        }

        for (int n = 0; n < arrAirStrike.Count; n++)
        {
            if (!arrAirStrike[n].IsEnded())
            {
                print("AirStrike not end");
                return;
            }
        }

        for (int n = 0; n < arrTurret2.Count; n++)
        {
            if (arrTurret2[n].life)
            {
                print("turret 2 not end");
                return;
            }
        }

        // arrCalls is bounded by the count cached in StartBattle.
        for (int n = 0; n < nOfCalls; n++)
        {
            if (arrCalls[n].life)
            {
                print("arrCalls not end");
                return;
            }
        }

        int emptyArmies = 0;

        if (nOfArmy1 == 0) emptyArmies += 1;
        if (nOfArmy2 == 0) emptyArmies += 1;

        for (int n = 0; n < arrKamikaze.Count; n++)
        {
            if (arrKamikaze[n].life)
            {
                print("Kamikaze not end");
                return;
            }
        }

        if (nOfArmy3 == 0) emptyArmies += 1;
        if (nOfArmy4 == 0) emptyArmies += 1;

        // Example: army 1 with 5 chars and armies 2–4 empty gives emptyArmies = 3, so the battle
        // ends. With two armies left, emptyArmies is 2 and the check repeats two seconds later.
        if (emptyArmies >= 3)
        {
            SetEndBattle();
        }
    }

    /// <summary>
    /// Pushes the flag to ManagerFunctions, every char (together with buildMode) and every decor.
    /// Physics simulation runs only while unpaused.
    /// </summary>
    public void SetPause(bool n)
    {
        ManagerFunctions.use.isPause = n;
        isPause = n;
        for (iP = 0; iP < charsOf; iP++) arrChars[iP].SetPause(isPause, buildMode);
        foreach (InterfaceDecor a in arrDecor) a.SetPause(isPause);
        Physics.autoSimulation = !isPause;
    }

    /// <summary>
    /// With true, starts EndSimulationCo plus the location's per-frame functions and coroutines.
    /// With false, stops EndSimulationCo and unregisters the per-frame functions. The location
    /// coroutines themselves are stopped by SetMode clearing coRoutines.
    /// </summary>
    void SetLocationRuntimeFunctions(bool n)
    {
        if (n) coRoutines.Add("EndSimulationCo", StartCoroutine(EndSimulationCo()));
        else if (coRoutines.ContainsKey("EndSimulationCo")) StopCoroutine(coRoutines["EndSimulationCo"]);

        if (Main.location == 1)
        {
            if (n == true)
            {
                //Запуск функций в управляющем скрипте

                ManagerFunctions.use.addFunction(MinePortal);
                coRoutines.Add("TeslaCo", StartCoroutine(TeslaCo()));
                coRoutines.Add("HypnoCo", StartCoroutine(HypnoCo()));

                ManagerFunctions.use.addFunction(Bullets);
                ManagerFunctions.use.addFunction(ZombieBullets);
            }
            else
            {
                ManagerFunctions.use.removeFunction(MinePortal);

                ManagerFunctions.use.removeFunction(Bullets);
                ManagerFunctions.use.removeFunction(ZombieBullets);
            }
        }

        if (Main.location == 2)
        {
            if (n == true)
            {
                //Запуск функций в управляющем скрипте

                coRoutines.Add("HealAreaCo", StartCoroutine(HealAreaCo()));
                coRoutines.Add("PoisonCo", StartCoroutine(PoisonCo()));
                coRoutines.Add("SlowCo", StartCoroutine(SlowCo()));

                ManagerFunctions.use.addFunction(Bullets);
            }
            else
            {
                ManagerFunctions.use.removeFunction(Bullets);
            }
        }

        if (Main.location == 3)
        {
            if (n == true)
            {
                //Запуск функций в управляющем скрипте

                ManagerFunctions.use.addFunction(WormRuntime);
                coRoutines.Add("CrazyZoneCo", StartCoroutine(CrazyZoneCo()));
                coRoutines.Add("GensCo", StartCoroutine(GensCo()));
                coRoutines.Add("DummyCo", StartCoroutine(DummyCo()));
                coRoutines.Add("RebornCo", StartCoroutine(RebornCo()));
            }
            else
            {
                ManagerFunctions.use.removeFunction(WormRuntime);
            }
        }
    }

    /// <summary>
    /// Runs every battle frame in location 1. For each living char it first checks the mines and
    /// then the portals.
    /// </summary>
    void MinePortal()
    {
        for (i = 0; i < charsOf; i++)
        {
            if (arrChars[i].life)
            {

                charS = arrChars[i];

                //mine action

                for (i2 = 0; i2 < nOfMine; i2++)
                {
                    // Only the first live mine within 1 unit of the char goes off. Every living
                    // char within 4.5 units of it then takes damage.
                    if (arrMine[i2].life && Vector3.Distance(charS.skinT.position, arrMine[i2].pos) < 1.0f)
                    {
                        arrMine[i2].ToBoom();

                        for (i3 = 0; i3 < charsOf; i3++)
                        {
                            if (arrChars[i3].life)
                            {
                                Char charS3 = arrChars[i3];

                                blastDist = Vector3.Distance(charS3.skinT.position, arrMine[i2].pos);
                                if (blastDist < 4.5f)
                                {
                                    // Damage is ceil(70 / distance). For example, 0.5 units gives
                                    // 140, 2 gives 35 and 4 gives ceil(17.5) = 18.
                                    charS3.SetDamage(Mathf.CeilToInt(70.0f / blastDist), true);

                                    if (!charS3.life)
                                    {
                                        targetS.SetMine();

                                        if (charS3.isTeleported) targetS.SetPortalKillMine();
                                    }
                                }
                            }
                        }

                        ns = Instantiate(Resources.Load("Prefabs/Effect/BoomMine")) as GameObject;
                        ns.transform.position = arrMine[i2].pos;
                        arrSomeObj.Add(ns);

                        TargetCheckMine();
                        PHSetExplosion(arrMine[i2].pos, 400.0f, 10.0f);

                        // At most one mine goes off per char per frame, and i2 is free again for
                        // the portal loop below.
                        break;
                    }
                }

                //portal action

                if (charS.goMode)
                {
                    // Only a moving char (goMode) is teleported. It is moved to the portal's exit
                    // when it comes within 1.5 units of that portal's position.
                    for (i2 = 0; i2 < nOfPortal; i2++)
                    {
                        if (Vector3.Distance(charS.skinT.position, arrPortal[i2].pos) < 1.5f)
                        {
                            charS.skinT.position = arrPortal[i2].exitPos;
                            charS.SetWarp();

                            targetS.SetPortal();

                            if (charS.isZombie) targetS.SetPortalZombie();

                            arrPortal[i2].SetTranslate();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every 0.17 seconds, each Tesla first calls CheckRemoveChars and then hits every living char
    /// within 7 units that IsClear reports as not yet hit. Each hit spawns a bolt, adds the char to
    /// the Tesla's list and deals the Tesla's damage.
    /// </summary>
    IEnumerator TeslaCo()
    {
        while (true)
        {
            if (!isPause)
            {
                int a = 0;
                for (i2 = 0; i2 < nOfTesla; i2++)
                {
                    Tesla currentTesla = arrTesla[i2];
                    currentTesla.CheckRemoveChars();

                    for (i = 0; i < charsOf; i++)
                    {
                        if (arrChars[i].life)
                        {
                            charS = arrChars[i];

                            if (Vector3.Distance(charS.skinT.position, currentTesla.pos) < 7.0f && currentTesla.IsClear(charS.objInstance))
                            {
                                ns = Instantiate(Resources.Load("Prefabs/Effect/LightBolt")) as GameObject;
                                ns.GetComponent<LightningBoltScript>().StartPosition = currentTesla.posShot;
                                ns.GetComponent<LightningBoltScript>().EndPosition = charS.skinT.position;
                                ns.GetComponent<LightningBoltScript>().Init();

                                arrSomeObj.Add(ns);

                                currentTesla.arrTeslaChars.Add(charS);

                                charS.SetDamage(currentTesla.damage, true);

                                if (!charS.life)
                                {
                                    targetS.SetTesla();

                                    if (charS.isTeleported) targetS.SetPortalKillTesla();
                                }

                                // a counts hits for this Tesla in this tick. The first hit calls
                                // SetAttack, and the loop breaks after the fourth, so at most 4
                                // chars are hit per Tesla per tick.
                                a++;
                                if (a == 1) currentTesla.SetAttack();
                                else
                                if (a > 3) break;
                            }
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.17f);
        }
    }

    /// <summary>
    /// Every 0.1 seconds, each Hypno affects every living char within 7 units that is not in hypno
    /// mode and that IsClear reports as not yet affected. SetAttack is called once per Hypno when
    /// it affected at least one char in that tick.
    /// </summary>
    IEnumerator HypnoCo()
    {
        while (true)
        {
            if (!isPause)
            {
                for (i2 = 0; i2 < nOfHypno; i2++)
                {
                    Hypno currentHypno = arrHypno[i2];
                    bool anyHypnotised = false;
                    for (i = 0; i < charsOf; i++)
                    {
                        if (arrChars[i].life)
                        {
                            charS = arrChars[i];

                            if (Vector3.Distance(charS.skinT.position, currentHypno.pos) < 7.0f && currentHypno.IsClear(charS.objInstance) && !charS.hypnoMode)
                            {
                                currentHypno.arrHypnoChars.Add(charS);

                                targetS.SetHypno();

                                // The zombie task is credited only for a zombie that is not in
                                // mutation mode.
                                if (charS.isZombie && !charS.mutationMode) targetS.SetHypnoZombie();


                                charS.SetHypno();

                                ns = Instantiate(Resources.Load("Prefabs/Effect/HypnoChar")) as GameObject;
                                ns.transform.position = new Vector3(charS.skinT.position.x, charS.skinT.position.y + 1.0f, charS.skinT.position.z);
                                arrSomeObj.Add(ns);

                                anyHypnotised = true;
                            }
                        }
                    }

                    if (anyHypnotised) currentHypno.SetAttack();
                }
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Every 0.2 seconds, each poison object poisons every living, not yet poisoned char within 7
    /// units, and calls ToPoison once per char it infects.
    /// </summary>
    IEnumerator PoisonCo()
    {
        while (true)
        {
            if (!isPause)
            {
                for (i2 = 0; i2 < nOfPoison; i2++)
                {
                    for (i = 0; i < charsOf; i++)
                    {
                        charS = arrChars[i];
                        if (charS.life && !charS.isPoisoned && Vector3.Distance(charS.skinT.position, arrPoison[i2].pos) < 7.0f)
                        {
                            charS.SetPoison();

                            targetS.SetPoisonInfect();

                            arrPoison[i2].ToPoison();
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// After a one-second start delay, every 1.5 seconds each heal area gives 20 to every living
    /// alien within 12 units. Non-aliens are never healed. Sound and the heal effect play once per
    /// healed char.
    /// </summary>
    IEnumerator HealAreaCo()
    {
        yield return new WaitForSeconds(1.0f);

        while (true)
        {
            if (!isPause)
            {
                for (i2 = 0; i2 < nOfHealArea; i2++)
                {
                    for (i = 0; i < charsOf; i++)
                    {
                        charS = arrChars[i];
                        if (charS.life && charS.isAlien && Vector3.Distance(charS.skinT.position, arrHealArea[i2].pos) < 12.0f)
                        {
                            charS.SetHeal(20);

                            Sounds.use.TimeSound("toHeal");

                            EffectHeal(charS.skinT.position);
                        }
                    }
                }
            }

            yield return new WaitForSeconds(1.5f);
        }
    }

    /// <summary>
    /// Every 0.2 seconds, each slow area calls CheckRemoveChars and then calls SetSlow(true) on
    /// every living char within 12 units, including chars already slowed. IsClear keeps a char from
    /// being added to the area's list twice.
    /// </summary>
    IEnumerator SlowCo()
    {
        while (true)
        {
            if (!isPause)
            {
                SlowArea slowAreaS;
                for (i2 = 0; i2 < nOfSlowArea; i2++)
                {
                    slowAreaS = arrSlowArea[i2];
                    slowAreaS.CheckRemoveChars();

                    for (i = 0; i < charsOf; i++)
                    {
                        if (arrChars[i].life)
                        {
                            charS = arrChars[i];

                            if (Vector3.Distance(charS.skinT.position, slowAreaS.pos) < 12.0f)
                            {
                                charS.SetSlow(true); //start

                                if (slowAreaS.IsClear(charS.objInstance)) slowAreaS.arrSlowChars.Add(charS);
                            }
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Runs every battle frame in locations 1 and 2. The first pass removes bullets whose
    /// SetTimeNext returns true, and i-- keeps the index on the bullet that moved into the freed
    /// slot.
    /// </summary>
    void Bullets()
    {
        for (i = 0; i < arrBullet.Count; i++)
        {
            if (arrBullet[i].SetTimeNext())
            {
                Destroy(arrBullet[i].gameObject);
                arrBullet.RemoveAt(i);
                i--;
            }
        }

        // Each frame, bullets are moved and hit-tested in three sub-steps. A bullet that hits is
        // marked with goTime 999, so the goTime > 4 test skips it in the remaining sub-steps, and
        // it is not hit-tested again.
        for (i3 = 0; i3 <= 2; i3++)
        {
            for (i = 0; i < arrBullet.Count; i++)
            {
                if (arrBullet[i].goTime > 4f) continue;
                arrBullet[i].SetGo();

                for (i2 = 0; i2 < charsOf; i2++)
                {
                    if (arrChars[i2].life)
                    {
                        charS = arrChars[i2];
                        // A hit is anything within 1.3 units. Each bullet hits at most one char,
                        // once.
                        if (Vector3.Distance(charS.skinT.position, arrBullet[i].skinT.position) < 1.3f)
                        {
                            charS.SetDamage(arrBullet[i].damage, true);
                            if (!charS.life)
                            {
                                // Bullet type 1 comes from SpawnTurretBullet and type 2 from
                                // SpawnTurret2Bullet, and each kill is credited to the matching
                                // turret task.
                                if (arrBullet[i].type == 1) targetS.SetTurret1();
                                else
                                if (arrBullet[i].type == 2) targetS.SetTurret2();

                                if (charS.isTeleported) targetS.SetPortalKillTurret();

                                if (charS.isZombie) targetS.SetTurret1KillZombie();
                            }

                            arrBullet[i].goTime = 999.0f;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs every battle frame in location 1, in three sub-steps like Bullets. A bullet is
    /// destroyed when SetGo returns true. Otherwise the first living char within 1.3 units is
    /// disabled and handed to MutationToZombie at its position.
    /// </summary>
    void ZombieBullets()
    {
        for (i3 = 0; i3 <= 2; i3++)
        {
            for (i = 0; i < arrZombieBullet.Count; i++)
            {
                if (arrZombieBullet[i].SetGo())
                {
                    Destroy(arrZombieBullet[i].gameObject);
                    arrZombieBullet.RemoveAt(i);
                    i--;
                }
                else
                {
                    for (i2 = 0; i2 < charsOf; i2++)
                    {
                        if (arrChars[i2].life && Vector3.Distance(arrChars[i2].skinT.position, arrZombieBullet[i].skinT.position) < 1.3f)
                        {
                            arrChars[i2].DisableChar();
                            fieldS.MutationToZombie(arrChars[i2].skinT);
                            arrZombieBullet[i].goTime = 999.0f;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs every battle frame in location 3. Each sleeping worm takes the first living char, in
    /// arrChars order, within 4 units, and at most one char per worm per frame.
    /// </summary>
    void WormRuntime()
    {
        for (i2 = 0; i2 < nOfWorm; i2++)
        {
            if (arrWorm[i2].isSleep)
            {
                //Чекает есть ли в радиусе активации солдаты

                for (i = 0; i < charsOf; i++)
                {
                    if (arrChars[i].life)
                    {
                        charS = arrChars[i];

                        if (Vector3.Distance(charS.skinT.position, arrWorm[i2].pos) < 4.0f)
                        {
                            charS.SetToWorm();

                            arrWorm[i2].ToAttack(charS);

                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every second, each living dummy calls IsDeads. If its queue is not full, it then draws in
    /// every living melee char outside army 3 that is within 10 units and that IsClear reports as
    /// not yet queued.
    /// </summary>
    IEnumerator DummyCo()
    {
        while (true)
        {
            if (!isPause)
            {
                Dummy selectedDummy;
                for (i2 = 0; i2 < nOfDummy; i2++)
                {
                    selectedDummy = arrDummy[i2];
                    if (selectedDummy.life)
                    {
                        selectedDummy.IsDeads();

                        if (!selectedDummy.fullQueue)
                        {
                            for (i = 0; i < charsOf; i++)
                            {
                                charS = arrChars[i];

                                if (charS.life && charS.melee && charS.typeArmy != 3 && Vector3.Distance(charS.skinT.position, selectedDummy.posDummy) < 10.0f && selectedDummy.IsClear(charS.objInstance))
                                {
                                    selectedDummy.AddChar(charS);

                                    charS.SetDisturb(selectedDummy.charS);
                                }
                            }
                        }
                    }
                }
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// After a 0.2-second start delay, every 0.2 seconds each crazy zone calls RotateActions and
    /// then affects every living char within 8 units that has neither isCrazy nor isCrazyFlag set.
    /// </summary>
    IEnumerator CrazyZoneCo()
    {
        yield return new WaitForSeconds(0.2f);

        while (true)
        {
            if (!isPause)
            {
                for (i2 = 0; i2 < nOfCrazy; i2++)
                {
                    arrCrazyZone[i2].RotateActions();

                    for (i = 0; i < charsOf; i++)
                    {
                        charS = arrChars[i];

                        if (charS.life && !charS.isCrazy && !charS.isCrazyFlag && Vector3.Distance(charS.skinT.position, arrCrazyZone[i2].pos) < 8.0f)
                        {
                            charS.SetCrazy();

                            arrCrazyZone[i2].ToMakeMeCrazy();
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Every 0.2 seconds, each Gens object infects every living char within 8 units that is not yet
    /// marked isGens.
    /// </summary>
    IEnumerator GensCo()
    {
        while (true)
        {
            if (!isPause)
            {
                for (i2 = 0; i2 < nOfGens; i2++)
                {
                    for (i = 0; i < charsOf; i++)
                    {
                        charS = arrChars[i];

                        if (charS.life && !charS.isGens && Vector3.Distance(charS.skinT.position, arrGens[i2].pos) < 8.0f)
                        {
                            charS.SetGens();

                            arrGens[i2].ToInfect(charS);
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Each cycle collects dead, not yet reborn chars within 8 units of each reborn point, waits
    /// one second, revives them and puts them back in their army list. When not paused a cycle
    /// takes 1.5 seconds in total, and when paused only 0.5 seconds.
    /// </summary>
    IEnumerator RebornCo()
    {
        while (true)
        {
            if (!isPause)
            {
                for (i2 = 0; i2 < nOfReborn; i2++)
                {
                    for (i = 0; i < charsOf; i++)
                    {
                        charS = arrChars[i];

                        if (!charS.life && Vector3.Distance(charS.skinT.position, arrReborn[i2].pos) < 8.0f && !charS.isReborned)
                        {
                            arrReborn[i2].chars.Add(charS);
                        }
                    }
                }

                yield return new WaitForSeconds(1.0f);

                // i2 is set again after the wait, because other coroutines reuse the shared field
                // while this one is suspended.
                for (i2 = 0; i2 < nOfReborn; i2++)
                {
                    foreach (Char n in arrReborn[i2].chars)
                    {
                        Vector3 mPos = n.skinT.position;
                        EffectReborn(mPos);

                        n.Reborn(mPos);

                        // Only armies 1–3 get revived chars back in their lists. Chars of other
                        // armies are revived but not re-added.
                        switch (n.typeArmy)
                        {
                            case 1:
                                arrArmy1.Add(n);
                                nOfArmy1 = arrArmy1.Count;
                                break;
                            case 2:
                                arrArmy2.Add(n);
                                nOfArmy2 = arrArmy2.Count;
                                break;
                            case 3:
                                arrArmy3.Add(n);
                                nOfArmy3 = arrArmy3.Count;
                                break;
                        }
                    }
                    arrReborn[i2].chars.Clear();
                }
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    [HideInInspector]
    public CrazyZonePoints crazyPoints;

    /// <summary>
    /// Integer Random.Range excludes its upper bound, so any index from 0 to Length - 1 can be
    /// picked.
    /// </summary>
    public Vector3 GetCrazyZonePoint() => crazyPoints.points[Random.Range(0, crazyPoints.points.Length)];

    /// <summary>
    /// Per-frame mouse flags for BuildingActions. leftClick is reused later in the same frame to
    /// mean a left release that did not end a drag.
    /// </summary>
    bool leftClick, rightClick;

    int iH;
    RaycastHit hit;
    Ray ray;
    Vector3 posV3;
    BuildUnit unitS;

    /// <summary>
    /// Build-mode input, run every frame while the panel is not placing a new object. A press on a
    /// BuildObj selects it. A right press removes it at once. A left press followed by more than 20
    /// pixels of movement turns into a drag. A left release over the same object that was pressed
    /// opens that object's action tab.
    /// </summary>
    public void BuildingActions()
    {
        if (!panelS.isBuild)
        {
            // While a tab is open, the Cancel axis closes it and skips the rest of this frame's
            // input.
            if (tabObjOpened && Input.GetAxis("Cancel") > 0)
            {
                CloseObjTab();
                return;
            }
            
            leftClick = false;
            rightClick = false;

            if (Input.GetMouseButtonDown(0)) leftClick = true;
            if (Input.GetMouseButtonDown(1)) rightClick = true;

            if (leftClick || rightClick)
            {
                // Clicks over UI elements are ignored, so the buttons of the panel and tabs do not
                // reach the field.
                if (!eventS.IsPointerOverGameObject())
                {
                    ray = cam.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(ray, out hit) && hit.transform.gameObject.CompareTag("BuildObj"))
                    {
                        clickedObjID = hit.transform.gameObject.GetInstanceID();
                        SetObjLinks();

                        if (leftClick)
                        {
                            chosedObjLeftClick = true;
                            posLeftClick = Input.mousePosition;

                            // The pressed object's two parameter values are kept in savedDragS, so
                            // they are still available if the press turns into a drag.
                            if (hit.transform.gameObject.GetComponent<InterfaceObjSetup>() != null)
                            {
                                objSetupS = hit.transform.gameObject.GetComponent<InterfaceObjSetup>();
                                savedDragS.param1 = objSetupS.Param1Value;
                                savedDragS.param2 = objSetupS.Param2Value;
                            }
                        }
                        else
                        {
                            RemoveObj();
                        }
                    }
                }
            }

            // Dragging is done by spawning a new build object of the same type in the panel and
            // removing the original. Example: pressing at (500, 300) and moving to (520, 300) does
            // nothing, because the distance is exactly 20 and not more than 20; moving to (521,
            // 300) starts the drag.
            if (chosedObjLeftClick && Vector3.Distance(posLeftClick, Input.mousePosition) > 20.0f)
            {
                clickedObjID = 0;
                chosedObjLeftClick = false;

                fieldS.isDragOnField = true;
                panelS.SpawnBuildObj(unitS.typeBuild);
                // For types that setupParamsS reports as rotatable, the dragged copy's barrel is
                // turned to the original's first parameter.
                if (setupParamsS.isRotate(choseType)) panelS.dragObj.GetComponent<DragBuildObj>().gunBarrel.eulerAngles = new Vector3(0, objSetupS.Param1Value, 0);
                RemoveObj();
            }

            leftClick = false;

            // A release that ends a drag on the field is consumed. Any other left release is
            // treated as a click.
            if (Input.GetMouseButtonUp(0))
            {
                if (fieldS.isDragOnField) fieldS.isDragOnField = false;
                else leftClick = true;

                chosedObjLeftClick = false;
            }

            if (leftClick)
            {
                if (!eventS.IsPointerOverGameObject())
                {
                    ray = cam.ScreenPointToRay(Input.mousePosition);

                    // The release opens a tab only if the ray hits the same object that was
                    // pressed, matched by instance id. Releasing elsewhere only resets
                    // clickedObjID.
                    if (Physics.Raycast(ray, out hit) && hit.transform.gameObject.CompareTag("BuildObj") && hit.transform.gameObject.GetInstanceID() == clickedObjID)
                    {
                        SetObjLinks();
                        if (tabObjOpened) CloseObjTab();
                        if (hit.transform.gameObject.GetComponent<InterfaceObj>() != null)
                        {
                            objIN = hit.transform.gameObject.GetComponent<InterfaceObj>();
                            // The object's ActionObj and InObjActions run every frame until
                            // CloseObjTab removes them.
                            ManagerFunctions.use.addFunction(objIN.ActionObj);
                            objIN.SetActionOnClick();

                            ManagerFunctions.use.addFunction(InObjActions);
                            tabObjOpened = true;
                            zoneClick.SetActive(true);
                        }
                    }
                }

                clickedObjID = 0;
            }
        }
    }

    InterfaceObj objIN;
    [HideInInspector]
    public bool tabObjOpened;
    /// <summary>
    /// Hit radius used by CheckArrowCollision.
    /// </summary>
    const float BULLET_DIST = 2.5f;
    private int counterEnemy,clickedObjID;
    [HideInInspector]
    public bool chosedObjLeftClick;
    [HideInInspector]
    public bool isTutorial;
    Vector3 posLeftClick;
    [HideInInspector]
    public SavedDragP savedDragS;
    InterfaceObjSetup objSetupS;
    /// <summary>
    /// Number of enemies the first GetTarget pass skips for armies 1 and 2.
    /// </summary>
    const int BORDER_FIND = 10;
    [HideInInspector]
    public ConstructorField fieldS;

    /// <summary>
    /// Deletes the object from the last press, as set by SetObjLinks. Enemy objects are handled
    /// first, sandbox units next, and the location's own object types last. Names that match none
    /// of these are left alone.
    /// </summary>
    void RemoveObj()
    {
        CloseObjTab();

        objInstance = unitS.objInstance;

        // Names are a prefix plus a number. Example: Enemy12 gives Remove(5, 2) = Enemy and
        // Remove(0, 5) = 12, so ClearEnemy(12, ...) runs. The Length > 5 test requires at least
        // one character after the prefix.
        if (choseType.Length > 5 && choseType.Remove(5, choseType.Length - 5) == "Enemy")
        {
            ClearEnemy(int.Parse(choseType.Remove(0, 5)), objInstance, false);
            return;
        }

        if (Main.SandBoxMode)
        {
            // Unit names are handled only in sandbox. Example: Unit3 gives ClearUnit(3, ...).
            if (choseType.Length > 4 && choseType.Remove(4, choseType.Length - 4) == "Unit")
            {
                ClearUnit(int.Parse(choseType.Remove(0, 4)), objInstance, false);
                return;
            }
        }

        //удалить только в наборе конкретного уровня big switch
        //наборы уровней тоже через свич
        if (Main.location == 1)
        {
            // Each location only recognises its own object names. A Tesla name in location 2, for
            // example, falls through every switch.
            switch(choseType)
            {
                case "Mine":
                    ClearMine(objInstance, false);
                    break;
                case "Turret1":
                    ClearTurret1(objInstance, false);
                    break;
                case "Portal":
                    ClearPortal(objInstance, false);
                    break;
                case "Zombie":
                    ClearZombie(objInstance, false);
                    break;
                case "ZombieTurret":
                    ClearZombieTurret(objInstance, false);
                    break;
                case "Tesla":
                    ClearTesla(objInstance, false);
                    break;
                case "Hypno":
                    ClearHypno(objInstance, false);
                    break;
                case "Ufo":
                    ClearUfo(objInstance, false);
                    break;
            }
        }

        //naborInloc2
        if (Main.location == 2)
        {
            switch (choseType)
            {
                case "Poison":
                    ClearPoison(objInstance, false);
                    break;
                case "Bomb":
                    ClearBomb(objInstance, false);
                    break;
                case "HealArea":
                    ClearHealArea(objInstance, false);
                    break;
                case "SlowArea":
                    ClearSlowArea(objInstance, false);
                    break;
                case "AirStrike":
                    ClearAirStrike(objInstance, false);
                    break;
                case "Kamikaze":
                    ClearKamikaze(objInstance, false);
                    break;
                case "Turret2":
                    ClearTurret2(objInstance, false);
                    break;
            }
        }

        //naborInloc3
        if (Main.location == 3)
        {
            switch(choseType)
            {
                case "Worm":
                    ClearWorm(objInstance, false);
                    break;
                case "Firegun":
                    ClearFiregun(objInstance, false);
                    break;
                case "Dummy":
                    ClearDummy(objInstance, false);
                    break;
                case "CrazyZone":
                    ClearCrazyZone(objInstance, false);
                    break;
                case "Mortar":
                    ClearMortar(objInstance, false);
                    break;
                case "Gens":
                    ClearGens(objInstance, false);
                    break;
                case "Calls":
                    ClearCalls(objInstance, false);
                    break;
                case "Reborn":
                    ClearReborn(objInstance, false);
                    break;
            }
        }
    }

    /// <summary>
    /// Undoes what opening a tab did: hides ZoneClick, closes the object's action, unregisters
    /// ActionObj and InObjActions, and closes the setup tab. Does nothing when no tab is open.
    /// </summary>
    public void CloseObjTab()
    {
        if (tabObjOpened)
        {
            zoneClick.SetActive(false);

            objIN.CloseActionAfterClick();
            ManagerFunctions.use.removeFunction(objIN.ActionObj);

            setupParamsS.CloseTab();

            ManagerFunctions.use.removeFunction(InObjActions);
            tabObjOpened = false;
        }
    }

    public void SetSettings(InterfaceObjSetup inS, string nID)
    {
        setupParamsS.SetTab(inS, nID);
    }

    public void SetSettingsPos()
    {
        setupParamsS.SetPos();
    }

    /// <summary>
    /// Reads the BuildUnit from the last raycast hit, so it must run right after a Raycast has
    /// filled hit.
    /// </summary>
    void SetObjLinks()
    {
        unitS = hit.transform.gameObject.GetComponent<BuildUnit>();
        choseType = unitS.objName;
        choseTypeID = dataS.unitsTitles[unitS.objNameID];
    }

    int nextBloodPool;
    /// <summary>
    /// Places a pool only on every fifth call. The counter goes 1, 2, 3, 4, 5, and at 5 a pool is
    /// placed and the counter returns to 0, so calls 5, 10, 15 and so on place one.
    /// </summary>
    public void AddBlood(Vector3 posB, bool isA)
    {
        nextBloodPool += 1;
        if (nextBloodPool > 4)
        {
            AddBloodPool(posB, isA);
            nextBloodPool = 0;
        }
    }

    /// <summary>
    /// Takes the first unused decal from the human or alien pool (isA selects the alien pool),
    /// activates it at posB and removes it from the list. Once a list is empty, nothing more is
    /// placed until BreakBattle refills it.
    /// </summary>
    public void AddBloodPool(Vector3 posB, bool isA)
    {
        if (!isA)
        {
            if (arrBloodPool.Count > 0)
            {
                arrBloodPool[0].SetActive(true);
                arrBloodPool[0].transform.position = posB;
                arrBloodPool.RemoveAt(0);
            }
        }
        else if (arrBloodPoolAlien.Count > 0)
        {
            arrBloodPoolAlien[0].SetActive(true);
            arrBloodPoolAlien[0].transform.position = posB;
            arrBloodPoolAlien.RemoveAt(0);
        }
    }

    /// <summary>
    /// Hits the first living char, in arrChars order, that is not in army n and is within
    /// BULLET_DIST (2.5) of pos. The second SetDamage argument is true only when n is 3. Returns
    /// whether any char was hit.
    /// </summary>
    public bool CheckArrowCollision(Vector3 pos, int n, int d)
    {
        for (i = 0; i < charsOf; i++)
        {
            charS = arrChars[i];
            if (charS.life && charS.typeArmy != n)
            {
                dist = Vector3.Distance(pos, charS.skinT.position);
                if (dist < BULLET_DIST)
                {
                    if (n == 3) charS.SetDamage(d, true);
                    else charS.SetDamage(d, false);

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Spawns the next pooled heal effect 1 unit above n and advances the index round-robin. With
    /// 10 pooled effects, index 9 wraps to 0.
    /// </summary>
    void EffectHeal(Vector3 n)
    {
        healEffect[nextHealEffect].Spawn();
        healEffect[nextHealEffect].gameObject.transform.position = new Vector3(n.x, n.y + 1.0f, n.z);

        nextHealEffect += 1;
        if (nextHealEffect >= healEffect.Count) nextHealEffect = 0;
    }

    /// <summary>
    /// Same round-robin as EffectHeal over the poison pool. That pool is filled only in location 2.
    /// </summary>
    public void EffectPoison(Vector3 n)
    {
        poisonEffect[nextPoisonEffect].Spawn();
        poisonEffect[nextPoisonEffect].gameObject.transform.position = new Vector3(n.x, n.y + 1.0f, n.z);

        nextPoisonEffect += 1;
        if (nextPoisonEffect >= poisonEffect.Count) nextPoisonEffect = 0;
    }

    /// <summary>
    /// Same round-robin over the 50-entry reborn pool, placed 0.2 units above n.
    /// </summary>
    void EffectReborn(Vector3 n)
    {
        rebornEffect[nextrebornEffect].Spawn();
        rebornEffect[nextrebornEffect].gameObject.transform.position = new Vector3(n.x, n.y + 0.2f, n.z);

        nextrebornEffect += 1;
        if (nextrebornEffect >= rebornEffect.Count) nextrebornEffect = 0;
    }

    /// <summary>
    /// Fires two bullets, one from each of bulletPos[0] and bulletPos[1], along the barrel's
    /// rotation. Type 1 tells Bullets to credit kills to the turret 1 task. This uses the shared
    /// field i.
    /// </summary>
    public void SpawnTurretBullet(Turret1 n)
    {
        for (i = 1; i <= 2; i++)
        {
            ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/Turret1Bullet")) as GameObject;

            Bullet bulletS = ns.GetComponent<Bullet>();

            bulletS.Init(n.damage, 0.25f, 1);
            bulletS.Spawn(n.bulletPos[i - 1], n.gunBarrel.rotation);

            arrBullet.Add(bulletS);
        }


    }

    /// <summary>
    /// Fires one bullet of type 2 from the single bulletPos, so Bullets credits its kills to the
    /// turret 2 task.
    /// </summary>
    public void SpawnTurret2Bullet(Turret2 n)
    {
        ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/Turret2Bullet")) as GameObject;

        Bullet bulletS = ns.GetComponent<Bullet>();
        bulletS.Init(n.damage, 0.25f, 2);
        bulletS.Spawn(n.bulletPos, n.gunBarrel.rotation);

        arrBullet.Add(bulletS);
    }

    /// <summary>
    /// Zombie bullets have their own list, which ZombieBullets moves and tests for hits.
    /// </summary>
    public void SpawnZombieBullet(Vector3 pos, Quaternion r)
    {
        ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/ZombieBullet")) as GameObject;
        ns.GetComponent<ZombieBullet>().Spawn(pos, r);
        arrZombieBullet.Add(ns.GetComponent<ZombieBullet>());
    }

    /// <summary>
    /// Hits the first living char, in arrChars order, that is in a different army from the shooter
    /// and within 1.2 units of pos, using the shooter's attackPower. The shooter's DamageM is
    /// called when that hit kills. Returns whether any char was hit.
    /// </summary>
    public bool BulletHitToChar(Vector3 pos, Char bulletCharS)
    {
        int armyType = bulletCharS.typeArmy;

        for (i2 = 0; i2 < charsOf; i2++)
        {
            charS = arrChars[i2];
            if (charS.life)
            {
                if (charS.typeArmy != armyType && Vector3.Distance(charS.skinT.position, pos) < 1.2f)
                {
                    charS.SetDamage(bulletCharS.attackPower, bulletCharS.isAlien);

                    if (!charS.life) bulletCharS.DamageM();

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Every living char within 3 units of pos gets SetUfo, and each one is credited to the UFO
    /// task, plus the portal and zombie variants where they apply.
    /// </summary>
    public void DragOutToUfo(Vector3 pos)
    {
        for (i2 = 0; i2 < charsOf; i2++)
        {
            if (arrChars[i2].life)
            {
                charS = arrChars[i2];
                if (Vector3.Distance(charS.skinT.position, pos) < 3.0f)
                {
                    charS.SetUfo();

                    targetS.SetUfo();
                    if (charS.isTeleported) targetS.SetPortalUfo();
                    if (charS.isZombie) targetS.SetUfoZombie();
                }
            }
        }
    }

    /// <summary>
    /// Damages every living char within 12 units by ceil(120 / (0.6 × distance)), which is ceil(200
    /// / distance). Example: 2 units gives 100, 4 gives 50 and 10 gives 20. Kills by a bomb whose
    /// startDelay is at least 1740 also count for the Bomb30sec task.
    /// </summary>
    public void ActionBomb(Bomb bombS)
    {
        for (i3 = 0; i3 < charsOf; i3++)
        {
            if (arrChars[i3].life)
            {
                Char charS3 = arrChars[i3];
                blastDist = Vector3.Distance(charS3.skinT.position, bombS.pos);
                if (blastDist < 12.0f)
                {
                    charS3.SetDamage(Mathf.CeilToInt(120.0f / (0.6f * blastDist)), true);
                    if (!charS3.life)
                    {
                        targetS.SetBomb();

                        if (bombS.startDelay >= 1740) targetS.SetBomb30sec();
                    }
                }
            }
        }

        ns = Instantiate(Resources.Load("Prefabs/Effect/BoomPower2")) as GameObject;
        ns.transform.position = bombS.pos;
        arrSomeObj.Add(ns);

        PHSetExplosion(bombS.pos, 450, 10.0f);

        TargetCheckBomb();
    }

    /// <summary>
    /// Damages every living char within 10 units. Up to and including 3 units the damage is a flat
    /// 170; beyond that it is ceil(170 / distance), so 5 units gives 34 and 9 gives 19. The
    /// poisoned-kamikaze task counts only when isPoisoned is set and myselfDeath is not.
    /// </summary>
    public void ActionKamikaze(Vector3 pos, bool isPoisoned, bool myselfDeath)
    {
        for (i3 = 0; i3 < charsOf; i3++)
        {
            if (arrChars[i3].life)
            {
                Char charS3 = arrChars[i3];
                blastDist = Vector3.Distance(charS3.skinT.position, pos);
                if (blastDist < 10.0f)
                {
                    if (blastDist > 3.0f) charS3.SetDamage(Mathf.CeilToInt(170.0f / blastDist), true);
                    else charS3.SetDamage(170, true);

                    if (!charS3.life)
                    {
                        targetS.SetKamikaze();

                        if (!myselfDeath) if (isPoisoned) targetS.SetHypnoKamikazePoison();
                    }
                }
            }
        }

        ns = Instantiate(Resources.Load("Prefabs/Effect/BoomPower3")) as GameObject;
        ns.transform.position = pos;
        arrSomeObj.Add(ns);

        PHSetExplosion(pos, 400.0f, 10.0f);

        TargetCheckKamikaze();
    }

    /// <summary>
    /// Damages every living char within 18 units by ceil(100 / distance), so 4 units gives 25 and
    /// 17 gives 6. It applies a stronger physics push than the mine or the kamikaze, with force 600
    /// over radius 15.
    /// </summary>
    public void ActionAirStrike(Vector3 pos)
    {
        for (i3 = 0; i3 < charsOf; i3++)
        {
            if (arrChars[i3].life)
            {
                Char charS3 = arrChars[i3];
                blastDist = Vector3.Distance(charS3.skinT.position, pos);
                if (blastDist < 18.0f)
                {
                    charS3.SetDamage(Mathf.CeilToInt(100.0f / blastDist), true);

                    if (!charS3.life)
                    {
                        targetS.SetAirStrike();
                    }
                }
            }
        }

        ns = Instantiate(Resources.Load("Prefabs/Effect/BoomPower3")) as GameObject;
        ns.transform.position = pos;
        arrSomeObj.Add(ns);

        PHSetExplosion(pos, 600.0f, 15.0f);

        TargetCheckAirStrike();
    }

    /// <summary>
    /// Damages living chars outside army 3 within 10 units by ceil(60 / distance), so 4 units gives
    /// 15. No task is credited and no TargetCheck runs.
    /// </summary>
    public void GrenadeBoom(Vector3 pos)
    {
        for (i3 = 0; i3 < charsOf; i3++)
        {
            if (arrChars[i3].life)
            {
                Char aiChar = arrChars[i3];

                if (aiChar.typeArmy != 3)
                {//если не хомяк
                    blastDist = Vector3.Distance(aiChar.skinT.position, pos);
                    if (blastDist < 10.0f)
                    {
                        aiChar.SetDamage(Mathf.CeilToInt(60f / blastDist), true);
                    }
                }
            }
        }

        ns = Instantiate(Resources.Load("Prefabs/Effect/BoomPower3")) as GameObject;
        ns.transform.position = pos;
        arrSomeObj.Add(ns);

        PHSetExplosion(pos, 400.0f, 10.0f);
    }

    /// <summary>
    /// Damages living chars of every army within 15 units by ceil(100 / distance), so 8 units gives
    /// 13, with the same physics push as the air strike.
    /// </summary>
    public void MortarBoom(Vector3 pos)
    {
        for (i3 = 0; i3 < charsOf; i3++)
        {
            if (arrChars[i3].life)
            {
                Char aiChar = arrChars[i3];
                blastDist = Vector3.Distance(aiChar.skinT.position, pos);
                if (blastDist < 15.0f)
                {
                    aiChar.SetDamage(Mathf.CeilToInt(100.0f / blastDist), true);
                }
            }
        }

        ns = Instantiate(Resources.Load("Prefabs/Effect/BoomPower3")) as GameObject;
        ns.transform.position = pos;
        arrSomeObj.Add(ns);

        PHSetExplosion(pos, 600.0f, 15.0f);
    }

    public void SpawnFiregunDamage(Firegun n)
    {
        for (i3 = 0; i3 < charsOf; i3++)
        {
            //Если попадает в зону - то дамаг

            if (arrChars[i3].life)
            {
                Vector3 pos = arrChars[i3].skinT.position;
                Vector3 posGun = n.skinT.position;

                // Heights are levelled, so only the horizontal distance and angle decide a hit.
                pos.y = posGun.y;

                // The flame reaches 13.5 units within 12° on each side of the barrel. Example: a
                // char 10 ahead and 2 to the side is at about 11.3° and is hit; 3 to the side is
                // about 16.7° and is missed.
                if (Vector3.Distance(pos, posGun) < 13.5f && Vector3.Angle(pos - posGun, n.gunBarrel.forward) < 12.0f) arrChars[i3].SetDamage(n.damage * 100, true);
            }
        }
    }

    /// <summary>
    /// Pushes every rigidbody whose collider on PHLayer overlaps the sphere, with an upward
    /// modifier of 3.
    /// </summary>
    void PHSetExplosion(Vector3 explosionPos, float powerExplosion, float radiusExplosion)
    {
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radiusExplosion, PHLayer);
        foreach (Collider col in colliders)
        {
            Rigidbody rb = col.GetComponent<Rigidbody>();

            if (rb != null) rb.AddExplosionForce(powerExplosion, explosionPos, radiusExplosion, 3.0f);
        }
    }

    /// <summary>
    /// Writes the current layout to slot slotS.slot. Each object is stored with SaveParam under its
    /// unit key and position. Turrets, portals and timed objects also get extra keys with index
    /// slotS.p - 1, the same shape LoadSlot reads back, for example level1slot2obj3R.
    /// </summary>
    public void SaveToSlot(SavesSlot slotS)
    {
        int location = Main.location, number = slotS.slot;

        SavesToSlot.use.ClearSlot();

        // Armies 1 and 2 are saved only in sandbox. Army 3 is always saved, and army 4 only in
        // location 1.
        if (Main.SandBoxMode)
        {
            for (i = 0; i < nOfArmy1; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrArmy1[i].objNameID]], arrArmy1[i].pos);

            for (i = 0; i < nOfArmy2; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrArmy2[i].objNameID]], arrArmy2[i].pos);
        }

        for (i = 0; i < nOfArmy3; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrArmy3[i].objNameID]], arrArmy3[i].pos);

        if (Main.location == 1)
        {
            for (i = 0; i < arrMine.Count; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrMine[i].objNameID]], arrMine[i].pos);

            for (i = 0; i < arrPortal.Count; i++)
            {
                slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrPortal[i].objNameID]], arrPortal[i].pos);

                // A portal's exit position is stored as pos2X, pos2Y and pos2Z beside its entrance
                // position.
                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "pos2X", arrPortal[i].exitPos.x);
                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "pos2Y", arrPortal[i].exitPos.y);
                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "pos2Z", arrPortal[i].exitPos.z);
            }

            for (i = 0; i < arrTurret1.Count; i++)
            {
                slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrTurret1[i].objNameID]], arrTurret1[i].pos);

                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "R", arrTurret1[i].gunBarrel.eulerAngles.y);
                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "Time", arrTurret1[i].startDelay);
            }

            for (i = 0; i < nOfArmy4; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrArmy4[i].objNameID]], arrArmy4[i].pos);

            for (i = 0; i < arrTesla.Count; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrTesla[i].objNameID]], arrTesla[i].pos);

            for (i = 0; i < arrHypno.Count; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrHypno[i].objNameID]], arrHypno[i].pos);

            for (i = 0; i < arrZombieTurret.Count; i++)
            {
                slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrZombieTurret[i].objNameID]], arrZombieTurret[i].pos);

                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "R", arrZombieTurret[i].gunBarrel.eulerAngles.y);
                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "Time", arrZombieTurret[i].delayShot2);
            }

            for (i = 0; i < arrUfo.Count; i++)
            {
                slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrUfo[i].objNameID]], arrUfo[i].pos);

                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "Time", arrUfo[i].startDelay);
            }
        }

        if (Main.location == 2)
        {
            for (i = 0; i < arrPoison.Count; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrPoison[i].objNameID]], arrPoison[i].pos);

            for (i = 0; i < arrBomb.Count; i++)
            {
                slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrBomb[i].objNameID]], arrBomb[i].pos);

                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "Time", arrBomb[i].startDelay);
            }

            for (i = 0; i < arrHealArea.Count; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrHealArea[i].objNameID]], arrHealArea[i].pos);

            for (i = 0; i < arrSlowArea.Count; i++) slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrSlowArea[i].objNameID]], arrSlowArea[i].pos);

            for (i = 0; i < arrTurret2.Count; i++)
            {
                slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrTurret2[i].objNameID]], arrTurret2[i].pos);

                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "R", arrTurret2[i].gunBarrel.eulerAngles.y);
                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "Time", arrTurret2[i].startDelay);
            }

            for (i = 0; i < arrKamikaze.Count; i++)
            {
                slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrKamikaze[i].objNameID]], arrKamikaze[i].pos);

                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "Time", arrKamikaze[i].startDelay);
            }

            for (i = 0; i < arrAirStrike.Count; i++)
            {
                slotS.SaveParam(dataS.unitsKeys[dataS.unitsTitles[arrAirStrike[i].objNameID]], arrAirStrike[i].pos);

                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "R", arrAirStrike[i].skin.transform.eulerAngles.y);
                SavesToSlot.use.AddDataFloat("level" + location + "slot" + number + "obj" + (slotS.p - 1) + "Time", arrAirStrike[i].startDelay);
            }
        }
    }

    /// <summary>
    /// Clears the field and rebuilds slot n of the current location object by object. It then turns
    /// block zones off, shows the outlines and plays a sound.
    /// </summary>
    public void LoadSlot(int n)
    {
        int location = Main.location;

        CloseObjTab();
        slot = n; pID = 1; ClearField();

        // last is used as an exclusive bound. Example: last = 4 loads objects 1, 2 and 3.
        maxP = SavesToSlot.use.save("level" + location + "slot" + slot + "last");

        pID = 1;

        while (pID < maxP)
        {
            nameS = SavesToSlot.use.saveS("level" + location + "slot" + slot + "obj" + pID + "type");

            posV3 = new Vector3(SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "posX"), SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "posY"), SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "posZ"));

            // Sandbox units take their side from WeaponData.unitsLocationSide at the number after
            // the Unit prefix. For example, Unit3 reads index 3.
            if (Main.SandBoxMode) if(nameS.Length > 4 && nameS.Remove(4, nameS.Length - 4) == "Unit")   fieldS.AddUnitChar(nameS, dataS.unitsTitles[nameS], posV3, posV3.y, WeaponData.unitsLocationSide[int.Parse(nameS.Remove(0, 4))]);
            
            if (nameS.Length > 5 && nameS.Remove(5, nameS.Length - 5) == "Enemy") fieldS.AddChar(nameS, dataS.unitsTitles[nameS], posV3, posV3.y);

            if (Main.location == 1)
            {
                if (nameS == "Mine") fieldS.AddMine(dataS.unitsTitles[nameS], posV3, posV3.y);

                // A portal is rebuilt as two AddPortal calls: the entrance with true, then the
                // exit, read from the pos2 keys, with false.
                if (nameS == "Portal")
                {
                    fieldS.AddPortal(dataS.unitsTitles[nameS], posV3, posV3.y, true);
                    posV3 = new Vector3(SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "pos2X"), SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "pos2Y"), SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "pos2Z"));
                    fieldS.AddPortal(dataS.unitsTitles[nameS], posV3, posV3.y, false);
                }

                if (nameS == "Turret1")
                {
                    fieldS.AddTurret1(dataS.unitsTitles[nameS], posV3, posV3.y);
                    // The object just added is taken as the last element of its list, and its
                    // barrel angle and delay are restored from the R and Time keys.
                    Turret1 t1S = arrTurret1[arrTurret1.Count - 1];
                    t1S.gunBarrel.eulerAngles = new Vector3(0, SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "R"), 0); //raschet dulta

                    t1S.startDelay = SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "Time");
                }

                if (nameS == "Zombie") fieldS.AddZombie(dataS.unitsTitles[nameS], posV3, posV3.y);

                if (nameS == "ZombieTurret")
                {
                    fieldS.AddZombieTurret(dataS.unitsTitles[nameS], posV3, posV3.y);
                    ZombieTurret zS = arrZombieTurret[arrZombieTurret.Count - 1];
                    zS.gunBarrel.eulerAngles = new Vector3(0, SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "R"), 0); //raschet dulta

                    zS.delayShot2 = SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "Time");
                }

                if (nameS == "Tesla") fieldS.AddTesla(dataS.unitsTitles[nameS], posV3, posV3.y);

                if (nameS == "Hypno") fieldS.AddHypno(dataS.unitsTitles[nameS], posV3, posV3.y);

                if (nameS == "Ufo")
                {
                    fieldS.AddUfo(dataS.unitsTitles[nameS], posV3, posV3.y);
                    arrUfo[arrUfo.Count - 1].startDelay = SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "Time");
                }
            }

            //Location2 action
            if (Main.location == 2)
            {
                if (nameS == "Poison") fieldS.AddPoison(dataS.unitsTitles[nameS], posV3, posV3.y);

                if (nameS == "Bomb")
                {
                    fieldS.AddBomb(dataS.unitsTitles[nameS], posV3, posV3.y);
                    arrBomb[arrBomb.Count - 1].startDelay = SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "Time");
                }

                if (nameS == "HealArea") fieldS.AddHealArea(dataS.unitsTitles[nameS], posV3, posV3.y);

                if (nameS == "SlowArea") fieldS.AddSlowArea(dataS.unitsTitles[nameS], posV3, posV3.y);

                if (nameS == "Turret2")
                {
                    fieldS.AddTurret2(dataS.unitsTitles[nameS], posV3, posV3.y);
                    Turret2 t2S = arrTurret2[arrTurret2.Count - 1];
                    t2S.gunBarrel.eulerAngles = new Vector3(0, SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "R"), 0);
                    t2S.startDelay = SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "Time");
                }

                if (nameS == "Kamikaze")
                {
                    fieldS.AddKamikaze(dataS.unitsTitles[nameS], posV3, posV3.y);
                    arrKamikaze[arrKamikaze.Count - 1].startDelay = SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "Time");
                }

                if (nameS == "AirStrike")
                {
                    fieldS.AddAirStrike(dataS.unitsTitles[nameS], posV3, posV3.y);
                    arrAirStrike[arrAirStrike.Count - 1].startDelay = SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "Time");
                    arrAirStrike[arrAirStrike.Count - 1].angleDrop = SavesToSlot.use.saveF("level" + location + "slot" + slot + "obj" + pID + "R");
                    arrAirStrike[arrAirStrike.Count - 1].skin.transform.eulerAngles = new Vector3(0, arrAirStrike[arrAirStrike.Count - 1].angleDrop, 0);
                }
            }

            pID++;
        }

        SetBlockZones(false);

        SetOutline(true);

        Sounds.use.StopS();
        Sounds.use.So("pis_zvuk");
    }

    /// <summary>
    /// Passes the flag to SetMode on every outlined object.
    /// </summary>
    public void SetOutline(bool n)
    {
        for (i = 0; i < arrOutline.Count; i++) arrOutline[i].SetMode(n);
    }

    /// <summary>
    /// Opens the action tab of the object just built, as a click would. This happens only the first
    /// time an object of that name is built, because the PlayerPrefs key setObj plus the name is
    /// set on first use and blocks every later call. Any exception is caught and logged.
    /// </summary>
    public void SetConnectToSettingsAfterBuild()
    {
        //setup params with memory
        //paramInFieldConstructor
        try
        {
            if (fieldS.lastCreatedObj == null)
            {
                print("null");
                return;
            }
            if (PlayerPrefs.HasKey("setObj" + fieldS.lastCreatedObj.GetComponent<BuildUnit>().objName)) return;
            PlayerPrefs.SetInt("setObj" + fieldS.lastCreatedObj.GetComponent<BuildUnit>().objName, 1);

            // The same state that a click in BuildingActions sets is filled here, so CloseObjTab
            // and RemoveObj work on this object afterwards.
            clickedObjID = fieldS.lastCreatedObj.GetInstanceID();

            unitS = fieldS.lastCreatedObj.GetComponent<BuildUnit>();
            choseType = unitS.objName;
            choseTypeID = dataS.unitsTitles[unitS.objNameID];

            if (fieldS.lastCreatedObj.GetComponent<InterfaceObj>() != null)
            {
                objIN = fieldS.lastCreatedObj.GetComponent<InterfaceObj>();
                ManagerFunctions.use.addFunction(objIN.ActionObj);
                objIN.SetActionOnClick();

                ManagerFunctions.use.addFunction(InObjActions);
                tabObjOpened = true;
                zoneClick.SetActive(true);
            }
        }
        catch
        {
            print("error: SetConnectToSettingsAfterBuild");
        }
    }

    /// <summary>
    /// Waits 5 seconds and then runs CheckEnd every 2 seconds. Both waits use real time, so they
    /// are not affected by Time.timeScale.
    /// </summary>
    IEnumerator EndSimulationCo()
    {
        yield return new WaitForSecondsRealtime(5.0f);

        while (true)
        {
            CheckEnd();
            yield return new WaitForSecondsRealtime(2.0f);
        }
    }

    /// <summary>
    /// Runs every frame while a tab is open. It closes the tab on a right click, when the panel
    /// enters placing mode, or when build mode ends.
    /// </summary>
    void InObjActions()
    {
        if (Input.GetMouseButtonDown(1) || panelS.isBuild || !buildMode) CloseObjTab();
    }

    /// <summary>
    /// Shift+C grants rewards in order 0, 1, 2 and so on. Shift+Q clears ManagerFunctions, resets
    /// the army and light choice to 1 and 0, and reloads the Game scene.
    /// </summary>
    void HotKeysActionsForTesting()
    {
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.C))
        {
            targetS.HonorTarget(nextRewardTestID);
            nextRewardTestID += 1;
        }

        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.Q))
        {
            ManagerFunctions.use.ClearAll();

            Main.locationArmy = 1;
            Main.locationLight = 0;
            SceneManager.LoadScene("Game");
        }
    }

    /// <summary>
    /// Inspector buttons that set currentLevel. Awake overwrites currentLevel from Main.location,
    /// so these values only last until the scene next starts.
    /// </summary>
    [Button("Сброс")]
    void BTBreak()
    {
        currentLevel = 0;
        isPrototypeLevel = false;
    }

    [Button("Уровень 1")]
    void BTloadLevel1()
    {
        currentLevel = 1;
    }

    [Button("Уровень 2")]
    void BTloadLevel2()
    {
        currentLevel = 2;
    }

    [Button("Уровень 3")]
    void BTloadLevel3()
    {
        currentLevel = 3;
    }
}
