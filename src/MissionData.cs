/*
 * Sets up a mission for Main.location: camera borders, army types, the slot and unit-name maps,
 * per-slot unit limits and the reward track. Init runs first and builds the maps and arrays.
 * SetWeapons then needs panelS and tasks assigned; it fills the limits and replays rewards already
 * earned from saves. AddReward applies the next entry in tasks' reward list: it unlocks a slot,
 * opens the next level, finishes the location or raises a unit limit. Every fifth reward it also
 * advances the army arrangement. Slot numbers tie unitsKeys, unitsTitles, maxUnits and units
 * together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MissionData : MonoBehaviour
{
    [Header("Открыть все оружия")]
    public bool openAllWeapons;

    public CameraMove camS;
    public Gameplay game;
    GameObject ns;
    [HideInInspector]
    public Vector2 bMax;
    [HideInInspector]
    public Vector2 bMin;


    [HideInInspector]
    public UIpanel panelS;
    /// <summary>
    /// Maps a slot number to a unit name; unitsTitles holds the exact reverse. Named slots begin at
    /// 1.
    /// </summary>
    public Dictionary<int, string> unitsKeys = new Dictionary<int, string>();
    public Dictionary<string, int> unitsTitles = new Dictionary<string, int>();
    /// <summary>
    /// Icons keyed by unit name, plus the fixed keys NewLevel and END. Entries are never removed,
    /// so adding the same key twice throws.
    /// </summary>
    public Dictionary<string, Sprite> spritesRewardIcons = new Dictionary<string, Sprite>();


    [HideInInspector]
    public int[] maxUnits;
    [HideInInspector]
    public int[] units;
    /// <summary>
    /// Shared loop counter; every loop that uses it resets it first.
    /// </summary>
    int i;

    DesReward desS;

    Coroutine closeRewardObjCoroutine;


    [HideInInspector]
    public int nextSlot;
    int maxSlots;
    /// <summary>
    /// Index of the next reward to grant in tasks.taskRewardType.
    /// </summary>
    [HideInInspector]
    public int nextReward;
    /// <summary>
    /// Slot of the next unit unlocked by a NEW reward. It starts at 2 because SetWeapons opens slot
    /// 1 from the start.
    /// </summary>
    int nextRewardWeapon;

    NewWeaponTab newWeaponS;

    List<RewardSlot> rewardSlots = new List<RewardSlot>();

    [HideInInspector]
    public TasksData tasks;

    public void Init(Gameplay g)
    {
        game = g;

        // Any other location leaves bMax and bMin at zero and the army types unchanged.
        if (Main.location == 1)
        {
            InitBorders1();
        }
        else if (Main.location == 2)
        {
            InitBorders2();
        }
        else if (Main.location == 3)
        {
            InitBorders3();
        }
            
        camS.Init(game, g.eventS);
        camS.SetBorders(bMax,bMin);

        ns = Instantiate(Resources.Load("Prefabs/UI/NewWeapon"), g.canvasT, false) as GameObject;
        ns.GetComponent<NewWeaponTab>().Init(true);
        ns.GetComponent<NewWeaponTab>().game = game;
        newWeaponS = ns.GetComponent<NewWeaponTab>();

        // The 11 covers slot 0 plus the ten location weapons, and the rest leaves room for extra
        // units. For example, a location value of 3 gives 14 slots, indexes 0 to 13.
        maxSlots = 11 + WeaponData.unitsLocation[Main.location - 1];
        nextReward = 0;
        nextRewardWeapon = 2;
        maxUnits = new int[maxSlots];
        units = new int[maxSlots];
        ClearField();


        unitsKeys.Clear();
        unitsTitles.Clear();

        nextSlot = 1;

        InitWeapons();

        // The NewLevel icon shows the next location's picture, for example Level3 while on
        // location 2.
        spritesRewardIcons.Add("NewLevel", Resources.Load<Sprite>("Textures/Icons/Level" + (1 + Main.location)));
        
        spritesRewardIcons.Add("END", Resources.Load<Sprite>("Textures/Icons/Cup"));


        ns = Instantiate(Resources.Load("Prefabs/UI/DesReward"), game.canvasT, false) as GameObject;
        desS = ns.GetComponent<DesReward>();
        desS.SetMode(false);
    }
    /// <summary>
    /// Each InitBorders method sets the camera bounds passed to SetBorders and the two army types
    /// for its location.
    /// </summary>
    void InitBorders1()
    {
        bMax = new Vector2(42f, 38f);
        bMin = new Vector2(-42f, -38f);

        game.typeArmy1 = 1;
        game.typeArmy2 = 2;
    }
    void InitBorders2()
    {
        bMax = new Vector2(100f, 58f);
        bMin = new Vector2(-62f, -79f);

        game.typeArmy1 = 3;
        game.typeArmy2 = 4;
    }
    void InitBorders3()
    {
        bMax = new Vector2(150f, 120);
        bMin = new Vector2(-92f, -99f);

        game.typeArmy1 = 1;
        game.typeArmy2 = 2;
    }

    /// <summary>
    /// Assigns slots 1 to 10 to the location's ten weapon names in order. In sandbox mode, names
    /// Unit{sandboxBorder1} through Unit{sandboxBorder2-1} then take the following slots. They get
    /// no icon, and nextSlot does not move.
    /// </summary>
    void InitWeapons()
    {
        for (i = 0; i < 10; i++)
        {
            if (Main.location == 1)
            {
                SetNextSlot(WeaponData.weaponLocation1[i]);
            }else if (Main.location == 2)
            {
                SetNextSlot(WeaponData.weaponLocation2[i]);
            }else if (Main.location == 3)
            {
                SetNextSlot(WeaponData.weaponLocation3[i]);
            }
        }


        if (Main.SandBoxMode)
        {
            int nb = nextSlot;
            for (i = game.sandboxBorder1; i < game.sandboxBorder2; i++)
            {
                unitsKeys.Add(nb, ("Unit" + i));
                unitsTitles.Add(("Unit" + i), nb);
                nb++;
            }
        }

    }

    /// <summary>
    /// Outside sandbox, each location sets starting limits for its named units through unitsTitles,
    /// so a name missing from that location's weapon list throws KeyNotFoundException. In sandbox,
    /// every slot gets 9999.
    /// </summary>
    void InitCounts()
    {
        //склад юнитов
        maxUnits[0] = 0;//первый юнит на поддержке

        units[0] = 0;

        if (Main.SandBoxMode == false)
        {
            if (Main.location == 1)
            {
                maxUnits[unitsTitles["Mine"]] = 1;
                maxUnits[unitsTitles["Enemy1"]] = 6;
                maxUnits[unitsTitles["Enemy2"]] = 4;
                maxUnits[unitsTitles["Portal"]] = 3;
                maxUnits[unitsTitles["Turret1"]] = 3;
                maxUnits[unitsTitles["Tesla"]] = 2;
                maxUnits[unitsTitles["Hypno"]] = 2;
                maxUnits[unitsTitles["Ufo"]] = 1;
                maxUnits[unitsTitles["ZombieTurret"]] = 2;
                maxUnits[unitsTitles["Zombie"]] = 5;
            }
            else if (Main.location == 2)
            {
                maxUnits[unitsTitles["Enemy3"]] = 5;
                maxUnits[unitsTitles["Poison"]] = 2;
                maxUnits[unitsTitles["Bomb"]] = 2;
                maxUnits[unitsTitles["HealArea"]] = 1;
                maxUnits[unitsTitles["Enemy4"]] = 3;
                maxUnits[unitsTitles["SlowArea"]] = 1;
                maxUnits[unitsTitles["Turret2"]] = 2;
                maxUnits[unitsTitles["Kamikaze"]] = 3;
                maxUnits[unitsTitles["AirStrike"]] = 2;
                maxUnits[unitsTitles["Enemy5"]] = 5; 
            }
            else if (Main.location == 3)
            {
                maxUnits[unitsTitles["Worm"]] = 10;
                maxUnits[unitsTitles["Enemy6"]] = 10;
                maxUnits[unitsTitles["Dummy"]] = 10;
                maxUnits[unitsTitles["Firegun"]] = 10;
                maxUnits[unitsTitles["CrazyZone"]] = 10;
                maxUnits[unitsTitles["Enemy7"]] = 10;
                maxUnits[unitsTitles["Mortar"]] = 10;
                maxUnits[unitsTitles["Gens"]] = 10;
                maxUnits[unitsTitles["Calls"]] = 10;
                maxUnits[unitsTitles["Reborn"]] = 10;
            }
        }
        else
        {
            for (i = 0; i < maxUnits.Length; i++)
            {
                maxUnits[i] = 9999;
            }
        }

    }


    /// <summary>
    /// Needs Init to have run and panelS and tasks to be set. The open slot count starts at 1 and
    /// grows through replayed rewards or saved wiki flags.
    /// </summary>
    public void SetWeapons()
    {
        panelS.nOfSlots = 1;//Количество доступных юнитов в текущей миссии

        InitCounts();

        SetNextRewardIcon();
        if (Main.SandBoxMode == false)
        {
            // For example, 3 saved completions replay rewards 0, 1 and 2 through AddReward(true).
            int n = Singleton<Saves>.use.save("level" + Main.location + "targetCompleted");

            for (i = 1; i <= n; i++)
            {
                AddReward(true);
            }
        }
        else
        {
            for (i = 2; i <= 10; i++)
            {
                // Saved weapon ids are global, (location-1)*10 + slot, so slot 4 on location 2 is
                // id 14.
                if (Singleton<Saves>.use.save("wikiWeapon" + ((Main.location - 1) * 10 + i)) == 1)
                {
                    panelS.nOfSlots++;
                }
            }
        }

        if (Main.SandBoxMode)
        {
            // In sandbox the panel also counts the extra unit slots added after the location
            // weapons.
            panelS.InitObj(nextSlot - 1 + WeaponData.unitsLocation[Main.location - 1]);
        }
        else
        {
            panelS.InitObj(nextSlot - 1);
        }
        
        panelS.UpdateSlots();
    }

   
    /// <summary>
    /// With isRe true the reward is replayed from save. Counters, limits and the army arrangement
    /// still advance, but no UI is spawned and nothing is written to saves.
    /// </summary>
    public void AddReward(bool isRe = false)
    {
        if (tasks.taskRewardType[nextReward] == "NEW")
        {
            // A slot opens only if the weapon's slot number is beyond the open count. For example,
            // with 1 slot open and nextRewardWeapon 2, slot 2 opens. Either way nextRewardWeapon
            // moves on.
            if (unitsTitles[unitsKeys[nextRewardWeapon]] > panelS.nOfSlots)//если новый юнит только появляется переместить слот
            {
                if (isRe == false)
                {
                    ns = Instantiate(Resources.Load("Prefabs/UI/RewardSlot"), game.canvasT, false) as GameObject;
                    ns.GetComponent<RewardSlot>().Init(rewardSlots.Count, spritesRewardIcons[unitsKeys[nextRewardWeapon]], true, this, unitsKeys[nextRewardWeapon], nextRewardWeapon);
                    rewardSlots.Add(ns.GetComponent<RewardSlot>());

                    // Marks this weapon as seen in the wiki under its global id.
                    Singleton<Saves>.use.keep("wikiWeapon" + ((Main.location - 1) * 10 + nextRewardWeapon), 1);
                }
                panelS.nOfSlots++;//количество оружий увеличивается
            }
            nextRewardWeapon++;
        }else if (tasks.taskRewardType[nextReward] == "NewLevel")
        {
            if (isRe == false)
            {
                ns = Instantiate(Resources.Load("Prefabs/UI/NewLevelShow"), game.canvasT, false) as GameObject;
                ns.GetComponent<NewLevelShow>().Init(game);
                // Unlocks the next location and its first weapon's wiki id, location*10+1, then
                // writes the saves.
                Singleton<Saves>.use.keep("level" + (Main.location+1), 1);


                Singleton<Saves>.use.keep("wikiWeapon" + ((Main.location) * 10 + 1), 1);


                Singleton<Saves>.use.SaveData();
            }
        }
        else if (tasks.taskRewardType[nextReward] == "END")
        {
            if (isRe == false)
            {
                ns = Instantiate(Resources.Load("Prefabs/UI/WinTab"), game.canvasT, false) as GameObject;
                ns.GetComponent<WinTab>().Spawn(game);

                // Marks this location's sandbox as unlocked.
                Singleton<Saves>.use.keep("levelSandBox" + Main.location, 1);
                Singleton<Saves>.use.SaveData();
            }
        }
        else
        {
            // Any other type is a unit name whose limit grows by the reward amount; a name not in
            // unitsTitles throws.
            string n = tasks.taskRewardType[nextReward];
            maxUnits[unitsTitles[n]] += tasks.taskRewardData[nextReward];
            if (isRe == false)
            {
                ns = Instantiate(Resources.Load("Prefabs/UI/RewardSlot"), game.canvasT, false) as GameObject;
                // unitsKeys[unitsTitles[n]] maps back to n itself.
                ns.GetComponent<RewardSlot>().Init(rewardSlots.Count, spritesRewardIcons[n], false, this, unitsKeys[unitsTitles[n]], 0);
                rewardSlots.Add(ns.GetComponent<RewardSlot>());
            }
        }

        panelS.UpdateSlots();

        nextReward++;

        // Runs after the 5th, 10th and later multiples while locationArmy is under 9. It steps
        // locationLight through game.lightBase, wrapping to 0, and flags game.reArmy.
        if ((nextReward % 5 == 0)&&(Main.locationArmy < 9))
        {
            Main.locationLight++;
            if (Main.locationLight >= game.lightBase.Length)
            {
                Main.locationLight = 0;
            }
            Main.locationArmy++;
            game.reArmy = true;
            print("PREPARE NEW ARRANGEMENT");
        }



        if (isRe == false)
        {
            panelS.gotRewardObj.SetActive(true);
            // Stopping the old timer keeps an earlier reward's countdown from hiding the new
            // notice before its full 5 seconds.
            if (closeRewardObjCoroutine != null)
            {
                StopCoroutine(closeRewardObjCoroutine);
            }
            closeRewardObjCoroutine = StartCoroutine(CloseRewardObj());
        }
       
        
        SetNextRewardIcon();
    }
    /// <summary>
    /// Shows the icon and translated caption for the upcoming reward's type. Past the end of the
    /// list it hides the reward widgets.
    /// </summary>
    void SetNextRewardIcon()
    {
        if (nextReward < tasks.taskRewardType.Count)
        {
            if (tasks.taskRewardType[nextReward] == "NEW")
            {
                game.panelS.rewardIcon.sprite = spritesRewardIcons[unitsKeys[nextRewardWeapon]];
                game.panelS.rewardInfoText.text = Singleton<TorvotoTranslate>.use.gMain(45);
            }
            else if (tasks.taskRewardType[nextReward] == "NewLevel")
            {
                game.panelS.rewardIcon.sprite = spritesRewardIcons["NewLevel"];
                game.panelS.rewardInfoText.text = Singleton<TorvotoTranslate>.use.gMain(47);
            }
            else if (tasks.taskRewardType[nextReward] == "END")
            {
                game.panelS.rewardIcon.sprite = spritesRewardIcons["END"];
                game.panelS.rewardInfoText.text = Singleton<TorvotoTranslate>.use.gMain(48);
            }
            else
            {
                game.panelS.rewardIcon.sprite = spritesRewardIcons[tasks.taskRewardType[nextReward]];
                game.panelS.rewardInfoText.text = Singleton<TorvotoTranslate>.use.gMain(46);
            }


           
        }
        else
        {
            game.panelS.rewardObj.SetActive(false);//т.е. Игровая тарелка со звездой (показывала что скоро придет награда)
            game.panelS.rewardInfo.SetActive(false);//надпись вот тут
        }
    }
    /// <summary>
    /// Registers a name in both maps at nextSlot and loads its icon from Textures/Icons; a
    /// duplicate name throws.
    /// </summary>
    void SetNextSlot(string n)
    {
        unitsKeys.Add(nextSlot, n);
        unitsTitles.Add(n, nextSlot);
        spritesRewardIcons.Add(n, Resources.Load<Sprite>("Textures/Icons/" + n));
        nextSlot++;
    }
   /// <summary>
   /// Resets placed counts for slots 1 and up; slot 0 is left untouched.
   /// </summary>
   public void ClearField()
    {
        for (i = 1; i < maxSlots; i++)
        {
            units[i] = 0;

        }
    }
   
    /// <summary>
    /// Returns true while slot n can take another unit. For example, a count of 2 with a limit of 3
    /// returns true, and 3 of 3 returns false.
    /// </summary>
    public bool LimitIsNoEnd(int n)
    {
        if (units[n] >= maxUnits[n])
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Write-only property that forwards to the tab created in Init, so it works only after Init.
    /// </summary>
    public WikiBase wiki
    {
        set { newWeaponS.wikiS = value; }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so pausing with timeScale 0 also delays the hide.
    /// </summary>
    IEnumerator CloseRewardObj()
    {
        yield return new WaitForSeconds(5);
        panelS.gotRewardObj.SetActive(false);
    }

    /// <summary>
    /// Opens the weapon info only when no tab is open and no tutorial is running, closing the slot
    /// description first.
    /// </summary>
    public void OpenAboutNewWeapon(string n, int n2)
    {
        if ((game.panelS.tabOpened == false)&&(game.isTutorial == false))
        {
            CloseSlotData();
            newWeaponS.Spawn(n, n2);
        }

    }

    /// <summary>
    /// Frees each spawned reward slot, then empties the list so new ones start at index 0.
    /// </summary>
    public void DestroyRewardSlots()
    {
        foreach(RewardSlot t in rewardSlots)
        {
            t.Free();
        }
        rewardSlots.Clear();
    }

    /// <summary>
    /// Ignored while a tab is open, so a description never shows over it.
    /// </summary>
    public void ShowSlotData(Vector3 n, string desSlot)
    {
        if (game.panelS.tabOpened == false)
        {
            desS.SetDes(n, desSlot);
        }
    }
    public void CloseSlotData()
    {
        desS.SetMode(false);

    }
}
