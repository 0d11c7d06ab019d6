/*
 * Runs the in-game panel for a build-then-battle loop. It creates the slot buttons and their drag
 * previews, lets the player pick a slot by click or number key, moves the preview across the field
 * with raycasts, and hands each placement to the field object according to the unit key. Per-frame
 * work runs as callbacks registered with ManagerFunctions: UIactions and UpdateUIbuttons from
 * Init, and either PanelBuild or TimeActions depending on SetMode. The tab buttons share tabOpened
 * and typeOpened so that only one tab is open at a time, and isBuild marks an active preview. Init
 * must run first, and InitObj must create the previews before SpawnBuildObj indexes them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class UIpanel : MonoBehaviour, InterfacePause
{
    [HideInInspector]
    public string typeOpened = "";
    /// <summary>
    /// Raycast masks. Bit 8 (value 256) is the buildable zone surface. Bit 11 (value 2048) is the
    /// background that Drag falls back to when the cursor misses the zone.
    /// </summary>
    private LayerMask zoneLayer = 1 << 8;
    private LayerMask backLayer = 1 << 11;

    [HideInInspector]
    public List<SlotBuild> arrSlots = new List<SlotBuild>();
    /// <summary>
    /// Filled only in sandbox mode. The count for sandbox slot k is read from dataS.units at index
    /// k + 11.
    /// </summary>
    public List<SlotBuildSandBox> arrSlotsSandBox = new List<SlotBuildSandBox>();
    /// <summary>
    /// Parallel lists: arrObj holds the preview models and arrObj2 holds the ZoneBuild disc
    /// parented to each one. Entry k belongs to slot id k + 1.
    /// </summary>
    private List<GameObject> arrObj = new List<GameObject>();
    private List<GameObject> arrObj2 = new List<GameObject>();

    public GameObject buildUI,
        clearTab,
        endSim,
        infoClearButton,
        rewardObj,
        rewardInfo;
    public Image rewardIcon;
    public TextMeshProUGUI endSimText,
        rewardInfoText;
    public TabSetupObj setupS;
    private GameObject play1,
        play2,
        lookBT;
    
	private EventSystem eventS;
	private GameObject zone;
	private Camera cam;

    [Header("Награды")]
    public GameObject gotRewardObj;
    public TextMeshProUGUI completedRewardText;
    private TextMeshProUGUI timeTx, timeScaleTx;

	[HideInInspector]
	public bool isBuild;
	[HideInInspector]
	public bool tabOpened;
	[HideInInspector]
	public int typeBuild;
	/// <summary>
	/// A new preview is placed at this position in SpawnBuildObj; Drag moves it to the cursor on
	/// the next build frame.
	/// </summary>
	private Vector3 defaultPos = new Vector3(0, 0, -300);

	private UIpanel panelS;
	private RectTransform rectT;
	private MissionData dataS;
	private Gameplay game;
	/// <summary>
	/// Loop counters shared as fields. A method that runs inside another method's loop needs its
	/// own counter, which is why ClearChoseSlots uses i3 while its callers loop on i or i2.
	/// </summary>
	private int i, i2, i3;
	[HideInInspector]
	public int nOfSlots;
	[HideInInspector]
	public string unitKey;
	[HideInInspector]
	public PauseTab pauseS;
	private SlotData slotDataS;
	private RaycastHit hit;
	private GameObject ns, ns2;
	[HideInInspector]
	public GameObject dragObj;
	private Vector3 pos_move;
	private Material[] mats, matsObj;
	private Renderer dragM;

	private bool dragScroll;
	private float offsetDrag;
	private Vector3 dragP;
	private KeyCode[] keyCodes;
	/// <summary>
	/// Id of the slot that is currently building, or 0 when none is. PanelBuild compares against it
	/// so that pressing the same number key again cancels the build.
	/// </summary>
	private int choseSlotID;
	/// <summary>
	/// Records whether the player paused the battle with the play button. BTsetting then leaves the
	/// pause state alone, so closing the menu does not resume a battle the player paused.
	/// </summary>
	private bool pauseBattle;
	/// <summary>
	/// Counts calls of BreakBuildModeAfterClick2 after a right-click cancel.
	/// </summary>
	private float breakBuildTimer;
	private LookSee lookS;
	private BuildMaterial buildS;

    [HideInInspector]
    public float timeBattle;
    private int timeSeconds, timeMinutes;
    [HideInInspector]
    public bool createExitPortal;
    private ConstructorField fieldS;
    /// <summary>
    /// True from a left press to its release while building. PanelBuild tries a placement on every
    /// frame while it is set.
    /// </summary>
    public bool buildMouseDown;

    /// <summary>
    /// Stores references, resets time scale and labels, loads the preview materials, creates the
    /// slot-info popup and the pause tab, and lays out the slots. sV sizes buildUI.
    /// </summary>
    public void Init(Gameplay g, MissionData d, EventSystem _eventS, Camera _cam, GameObject _zone, Vector2 sV)
	{
		game = g;
        fieldS = game.fieldS;
		dataS = d;
		eventS = _eventS;
		cam = _cam;
		zone = _zone;
		// Indexes 0 to 8 map to keys 1 to 9 and index 9 maps to key 0. PanelBuild uses the same
		// index into arrSlots, so the tenth slot sits on key 0.
		keyCodes = new KeyCode[10];
		keyCodes[0] = KeyCode.Alpha1;
		keyCodes[1] = KeyCode.Alpha2;
		keyCodes[2] = KeyCode.Alpha3;
		keyCodes[3] = KeyCode.Alpha4;
		keyCodes[4] = KeyCode.Alpha5;
		keyCodes[5] = KeyCode.Alpha6;
		keyCodes[6] = KeyCode.Alpha7;
		keyCodes[7] = KeyCode.Alpha8;
		keyCodes[8] = KeyCode.Alpha9;
		keyCodes[9] = KeyCode.Alpha0;
		// Time.timeScale is global and is changed by the speed drag in UIactions, so it is set
		// back to 1 here to match the "x1" label below.
		Time.timeScale = 1;
        lookS = game.lookS;

		buildUI.GetComponent<RectTransform>().sizeDelta = sV;
		// Reference to this component, handed to dataS and to every slot so they can call back
		// into it.
		panelS = gameObject.GetComponent<UIpanel>();
		dataS.panelS = panelS;

        lookBT = gameObject.transform.Find("Look").gameObject;
        lookBT.SetActive(false);

		clearTab.SetActive(false);
        endSim.SetActive(false);
        endSimText.gameObject.SetActive(false);
        play1 = gameObject.transform.Find("Play").gameObject;
        play2 = gameObject.transform.Find("Play2").gameObject;
        rectT = gameObject.transform.Find("Scroll").gameObject.GetComponent<RectTransform>();
        rewardObj.transform.Find("rewardTx").gameObject.GetComponent<TextMeshProUGUI>().text = Singleton<TorvotoTranslate>.use.gMain(49);
        timeTx = gameObject.transform.Find("timeTx").gameObject.GetComponent<TextMeshProUGUI>();
        timeScaleTx = gameObject.transform.Find("scaletimeTx").gameObject.GetComponent<TextMeshProUGUI>();
        timeTx.text = "00:00";
        timeScaleTx.text = "x1";
        endSimText.text = Singleton<TorvotoTranslate>.use.gMain(43);
        rewardInfo.SetActive(false);
        play1.SetActive(true);
        play2.SetActive(false);
        infoClearButton.transform.Find("nameTx").gameObject.GetComponent<TextMeshProUGUI>().text = Singleton<TorvotoTranslate>.use.gMain(44);
        completedRewardText.text = Singleton<TorvotoTranslate>.use.gMain(88);
        gotRewardObj.SetActive(false);
        BTexitClear();

		mats = new Material[2];
        matsObj = new Material[2];
		// mats colours the zone disc and matsObj tints the model. Index 0 is used for a valid spot
		// and index 1 for a blocked one, as chosen in Drag.
		mats[0] = Resources.Load("Materials/b1") as Material;
		mats[1] = Resources.Load("Materials/zoneRedDrag") as Material;
		matsObj[0] = Resources.Load("Materials/select1") as Material;
		matsObj[1] = Resources.Load("Materials/select2") as Material;

		ns = Instantiate(Resources.Load("Prefabs/UI/slotData"), game.canvasT, false) as GameObject;
		slotDataS = ns.GetComponent<SlotData>();
		slotDataS.Init();

		ns = Instantiate(Resources.Load("Prefabs/UI/PauseTab"), game.canvasT, false) as GameObject;
		pauseS = ns.GetComponent<PauseTab>();
		pauseS.Init(panelS.gameObject.GetComponent<InterfacePause>(), gameObject.GetComponent<ResolutionManager>(), true);
		pauseS.InitGame(game);

		// Centres nextSlot - 1 slots spaced 100 apart. For nextSlot = 5 there are 4 slots: startX
		// = -(100*4/2) + 50 = -150, giving -150, -50, 50 and 150.
		float startX = -1f * (100f * (game.dataS.nextSlot - 1) / 2f);
		startX += 50;
		// Slot ids start at 1, matching the 1-based indexing of dataS.unitsKeys and dataS.units.
		for(i = 1; i < game.dataS.nextSlot; i++)
		{
			ns = Instantiate(Resources.Load("Prefabs/UI/slot"), buildUI.transform, false) as GameObject;
			arrSlots.Add(ns.GetComponent<SlotBuild>());
			ns.GetComponent<SlotBuild>().Init(panelS, i, game, startX + 100f * (i - 1));
		}

        //записальник сандбоксу
        if (Main.SandBoxMode)
        {
            rewardObj.SetActive(false);

            // The sandbox slot count comes from WeaponData.unitsLocation for the current location.
            // The slots are centred with the same formula as above.
            i2 = WeaponData.unitsLocation[Main.location - 1];
            startX = -1f * (100f * i2 / 2f);
            startX += 50f;
            for (i = 1; i <= i2; i++)
            {
                ns = Instantiate(Resources.Load("Prefabs/UI/slotSandbox"), buildUI.transform, false) as GameObject;
                arrSlotsSandBox.Add(ns.GetComponent<SlotBuildSandBox>());
                ns.GetComponent<SlotBuildSandBox>().Init(panelS, i, game, startX + 100f * (i - 1));
            }
        }

        // UpdateUIbuttons goes through addIndieFunction while the other callbacks use addFunction.
        Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(UIactions));
        Singleton<ManagerFunctions>.use.addIndieFunction(new ManagerFunctions.myMethod(UpdateUIbuttons));
	}

	/// <summary>
	/// Destroys the previous previews and builds n new ones for keys unitsKeys[1..n] under
	/// objHeroesPool. Each gets a BuildMaterial and a ZoneBuild disc sized to the unit.
	/// </summary>
	public void InitObj(int n)
	{
		for(i2 = 0; i2 < arrObj.Count; i2++)
		{
			// Each arrObj2 entry is a child of the arrObj entry at the same index, so both lists
			// are always cleared together and keep equal length.
			Destroy(arrObj[i2]);
			Destroy(arrObj2[i2]);
		}
		arrObj.Clear();
		arrObj2.Clear();

		for(i = 0; i < n; i++)
		{
			ns = Instantiate(Resources.Load("Prefabs/ObjGame/WeaponsDrag/" + dataS.unitsKeys[i + 1]), game.objHeroesPool, false) as GameObject;
            buildS = ns.AddComponent<BuildMaterial>();
			AddRenderersRecursively(ns);

			string a = dataS.unitsKeys[i + 1];
			// Trims the key to a 5- or 3-character prefix so the "Enemy" check below can match.
			// "Unit" keys are matched by their start instead.
			if(a.Length > 5)
			{
				a = a.Remove(5, a.Length - 5);
			}
            else if (a.Length > 3)
            {
                a = a.Remove(3, a.Length - 3);
            }
            // For "Unit" keys the text after "Unit" is the character type, so "Unit12" gives 12.
            // The animator speed is set to 0 to freeze the preview pose, and a weapon and shield
            // are attached when CharData reports them.
            if (dataS.unitsKeys[i + 1].StartsWith("Unit"))
			{
				a = dataS.unitsKeys[i + 1];
				a = a.Remove(0, 4);
				int charType = int.Parse(a);
				ns2 = ns.transform.GetChild(0).gameObject;
				ns2.GetComponent<Animator>().speed = 0;
				if(CharData.ExWeapon(charType))
				{
					Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/Weapons/weapon" + charType), ns2.GetComponent<CharSkin>().weaponT, false);
				}
				if(CharData.ExShield(charType))
				{
					Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/Shields/shield" + charType), ns2.GetComponent<CharSkin>().shieldT, false);
				}
			}
			// For "Enemy" keys the number after the prefix is offset by 100, so "Enemy3" looks up
			// weapon and shield 103 in the same CharData tables.
			if(a== "Enemy")
			{
				a = dataS.unitsKeys[i + 1];
				a = a.Remove(0, 5);
				int charType = int.Parse(a);
				charType += 100;
				ns2 = ns.transform.GetChild(0).gameObject;
				ns2.GetComponent<Animator>().speed = 0;
				if(CharData.ExWeapon(charType))
				{
					Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/Weapons/weapon" + charType), ns2.GetComponent<CharSkin>().weaponT, false);
				}
				if(CharData.ExShield(charType))
				{
					Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/Shields/shield" + charType), ns2.GetComponent<CharSkin>().shieldT, false);
				}
			}
            if (dataS.unitsKeys[i + 1]=="Zombie")
            {
                ns2 = ns.transform.GetChild(0).gameObject;
                ns2.GetComponent<Animator>().speed = 0;
            }
            arrObj.Add(ns);

			ns2 = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/ZoneBuild"), ns.transform, false) as GameObject;
			arrObj2.Add(ns2);
			// unitsSize is used as a radius (InBuildArea steps out by it), so the disc is scaled
			// to twice that value. A size of 1.5 gives a 3 x 3 disc.
			float radiusSlot = 2 * fieldS.unitsSize[dataS.unitsKeys[i + 1]];
			ns2.transform.localScale = new Vector3(radiusSlot, radiusSlot, 1);
			// Every preview starts in the valid tint; Drag switches it each frame afterwards.
			buildS.SetStatus(true, matsObj[0]);
		}
	}

	/// <summary>
	/// Cancels any build, locks every slot, then fills the first nOfSlots slots with keys. The lock
	/// is applied first, so slots past nOfSlots get no key here and stay locked.
	/// </summary>
	public void UpdateSlots()
	{
        BuildModeClose();

		for(i2 = 0; i2 < arrSlots.Count; i2++) 
		{
			arrSlots[i2].SetLock(true);
		}
		for(i2 = 0; i2 < nOfSlots; i2++)
		{
			arrSlots[i2].SetSlot(dataS.unitsKeys[i2 + 1]);
		}
        for (i2 = 0; i2 < arrSlotsSandBox.Count; i2++)
        {
            // Sandbox slot k shows item game.sandboxBorder1 + k.
            arrSlotsSandBox[i2].SetSlot(game.sandboxBorder1+i2);
        }
        RefreshSlotsData();
		ClearChoseSlots();
	}

	/// <summary>
	/// Normal mode shows "used/max" per slot, for example units 2 and max 3 give "2/3", and marks
	/// the slot full when the two are equal. Sandbox mode shows only the count.
	/// </summary>
	public void RefreshSlotsData()
	{
		for(i2 = 0; i2 < nOfSlots; i2++)
		{
            if (!Main.SandBoxMode)
            {
                arrSlots[i2].nText.text = dataS.units[i2 + 1].ToString() + "/" + dataS.maxUnits[i2 + 1].ToString();
                if (dataS.units[i2 + 1] == dataS.maxUnits[i2 + 1])
                {
                    arrSlots[i2].SetMax(true);
                }
                else
                {
                    arrSlots[i2].SetMax(false);
                }
            }
            else
            {
                arrSlots[i2].nText.text = dataS.units[i2 + 1].ToString();
            }
		}
        for (i2 = 0; i2 < arrSlotsSandBox.Count; i2++)
        {
            arrSlotsSandBox[i2].nText.text = dataS.units[i2 + 11].ToString();
        }
    }

    /// <summary>
    /// Deselects every slot and hides the zone and all previews. SpawnBuildObj calls it before it
    /// shows the one preview it needs.
    /// </summary>
    private void ClearChoseSlots()
    {
        for (i3 = 0; i3 < arrSlots.Count; i3++)
        {
            arrSlots[i3].ClearSlotChose();
        }
        for (i3 = 0; i3 < arrSlotsSandBox.Count; i3++)
        {
            arrSlotsSandBox[i3].ClearSlotChose();
        }
        zone.SetActive(false);
        for (i3 = 0; i3 < arrObj.Count; i3++)
        {
            arrObj[i3].SetActive(false);
        }
    }

    /// <summary>
    /// true starts the build phase: PanelBuild runs each frame and the timer stops. false starts
    /// the battle phase: the timer is zeroed and TimeActions runs. The label is reset in both
    /// cases.
    /// </summary>
    public void SetMode(bool n)
	{
        timeTx.text = "00:00";
		if(n)
		{
			Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(PanelBuild));
            Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(TimeActions));
        }
		else
		{
            timeBattle = 0;
            timeMinutes = 0;
            timeSeconds = 0;

			Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(PanelBuild));
            Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(TimeActions));
        }
	}

	/// <summary>
	/// Does nothing while a tab is open. In build mode it starts the battle and swaps the play
	/// buttons; during battle it toggles pause and records the result in pauseBattle.
	/// </summary>
	public void BTplay()
	{
		if(tabOpened==false)
		{
            BuildModeClose();
            BTexitClear();
            if (game.buildMode)
            {
                game.StartBattle();
                play1.SetActive(false);
                play2.SetActive(true);
                buildUI.SetActive(false);
                lookBT.SetActive(true);
                pauseBattle=false;
            }
            else
            {
                game.SetPause(!game.isPause);
                play1.SetActive(game.isPause);
                play2.SetActive(!game.isPause);
                pauseBattle = game.isPause;
            }
		}
	}

    public void BTstop()
    {
        // Blocked while a tab is open or a preview is active, so a battle cannot be broken in the
        // middle of a placement.
        if (!tabOpened&&!isBuild)
        {
            //панель
            game.BreakBattle();
            play1.SetActive(true);
            play2.SetActive(false);
            buildUI.SetActive(true);
            lookBT.SetActive(false);
        }
    }

    public void BTscrollDrag()
    {
        if (tabOpened == false)
        {
            dragScroll = true;
            // The gap between the handle and the cursor is stored so that UIactions can add it
            // back and the handle does not jump to the pointer.
            offsetDrag = rectT.position.x - Input.mousePosition.x;
        }
    }

    public void BTscrollClose()
    {
        dragScroll = false;
    }

    /// <summary>
    /// Opens the pause menu when nothing is open, and closes it when the pause menu is the open
    /// tab. Escape passes n = false, so only the button click plays a sound.
    /// </summary>
    public void BTsetting(bool n)
	{
        if (tabOpened == false || typeOpened == "pause")
        {
            if (n)
            {
                Singleton<Sounds>.use.So("click");
            }
			// When the player already paused the battle, the game stays paused both while the menu
			// is open and after it closes.
			if(pauseBattle==false)
			{
				game.SetPause(!game.isPause);
			}

			tabOpened = !tabOpened;
			// The camera controller is switched off while any tab is open and back on when it
			// closes.
			game.camS.isActive = !tabOpened;
			pauseS.OpenPauseMenu(tabOpened);
            typeOpened = tabOpened ? "pause" : "";
        }
	}

    public void BTlookSee()
    {
        Singleton<Sounds>.use.So("click");
        lookS.ChangeModeLook();
    }

    public void BTtasks()
	{
        if (tabOpened == false || typeOpened == "task")
        {
            // Task and save tabs cannot open while a preview is active.
            if (!isBuild)
            {
                tabOpened = !tabOpened;
                game.camS.isActive = !tabOpened;
                game.targetS.SetMode(tabOpened);
                typeOpened = tabOpened ? "task" : "";
                Singleton<Sounds>.use.So("click");
            }
        }
	}

    public void BTsaves()
    {
        if (tabOpened == false || typeOpened == "saves")
        {
            if (!isBuild)
            {
                tabOpened = !tabOpened;
                game.camS.isActive = !tabOpened;
                game.savesS.SetMode(tabOpened);
                typeOpened = tabOpened ? "saves" : "";
                Singleton<Sounds>.use.So("click");
            }
        }
    }

    public void BTclearSort()
    {
        Singleton<Sounds>.use.So("click");
        clearTab.SetActive(true);
        BTexitClear();
    }

    public void BTclearYes()
    {
        Singleton<Sounds>.use.So2("del1", 0.5f);
        game.CloseObjTab();
        game.ClearField();
        // Cleared so that the next placement is not taken as a portal exit.
        createExitPortal = false;
        clearTab.SetActive(false);
    }

    public void BTclearNo()
    {
        Singleton<Sounds>.use.So("click");
        clearTab.SetActive(false);
    }

    public void BToverClear()
    {
        // The clear hint appears only when no tab or clear confirmation is showing.
        if (tabOpened == false && clearTab.activeSelf == false)
        {
            infoClearButton.SetActive(true);
        }
    }

    public void BTexitClear()
    {
        infoClearButton.SetActive(false);
    }

    /// <summary>
    /// Resets the tab state from outside this panel without calling any tab's SetMode.
    /// </summary>
    public void CloseAnyTab()
    {
        tabOpened = false;
        typeOpened = "";
        game.camS.isActive = !tabOpened;
    }

    public void BToverReward()
    {
        if (tabOpened == false)
        {
            // rewardObj is hidden in sandbox mode, so the reward info opens only outside it.
            // gotRewardObj is hidden while the info shows.
            if (rewardObj.activeSelf)
            {
                gotRewardObj.SetActive(false);
                rewardInfo.SetActive(true);
            }
        }
    }

    public void BTexitReward()
    {
        rewardInfo.SetActive(false);
    }

    /// <summary>
    /// Returns true when a build starts. That requires no open tab, the game in build mode, and
    /// dataS.LimitIsNoEnd(_id) returning true. Any previous build is closed first so that its
    /// preview and any half-placed portal are cleaned up.
    /// </summary>
    public bool SetBuildMode(int _id)
	{		
        //return  булевое - занят выбор или нет
        //проверять по виджрету тап который делает эти операции в классе СлотБилд
		if(tabOpened==false && game.buildMode && dataS.LimitIsNoEnd(_id))
		{
			BuildModeClose();
            game.SetOutline(false);
			typeBuild=_id;
            choseSlotID = _id;
            Singleton<Sounds>.use.So("take");

			SpawnBuildObj(typeBuild);
			
			return true;
		}

		return false;
	}

    //записальник сандбоксу
    public void SpawnBuildObj(int n)
    {
        typeBuild = n;
        createExitPortal = false;
        isBuild = true;
        unitKey = dataS.unitsKeys[typeBuild];
        ClearChoseSlots();
        zone.SetActive(true);
        dragObj = arrObj[typeBuild - 1];
        dragObj.SetActive(true);
        dragObj.transform.position = defaultPos;
        buildS = dragObj.GetComponent<BuildMaterial>();
        // Units that can rotate have their barrel reset to zero rotation, so the preview always
        // shows the same facing.
        if (game.setupParamsS.isRotate(unitKey))
        {
            dragObj.GetComponent<DragBuildObj>().gunBarrel.eulerAngles = Vector3.zero;
        }
        dragM = arrObj2[typeBuild - 1].GetComponent<Renderer>();

        game.SetBlockZones(true);
    }

    /// <summary>
    /// Does nothing unless a build is active. It removes a portal entrance placed without an exit,
    /// then hides the previews. With n = true, isBuild stays set until the left button is released;
    /// with isRightClick, it stays set for a few calls. Both paths end in
    /// SetConnectToSettingsAfterBuild.
    /// </summary>
    public void BuildModeClose(bool n = false, bool isRightClick = false)
	{
        if (isBuild)
        {
            if (createExitPortal)
            {
                createExitPortal = false;
                fieldS.RemoveOnePartPortal();
            }
			buildMouseDown = false;
            fieldS.isDragOnField = false;
            choseSlotID = 0;
            ClearChoseSlots();
            isBuild = n;
            game.SetBlockZones(false);
            game.SetOutline(true);
            if (n)
            {
                Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(BreakBuildModeAfterClick));
            }
            else
            {
                if (isRightClick)
                {
                    Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(BreakBuildModeAfterClick2));
                    breakBuildTimer = 0;
                    // Set back to true after the line above so that isBuild keeps the other
                    // buttons blocked until BreakBuildModeAfterClick2 clears it.
                    isBuild = true;
                }
            }
		}
	}

    private void BreakBuildModeAfterClick2()
    {
        // Counts calls, so isBuild clears on the fourth call, when the timer reaches 4 and exceeds
        // 3.
        breakBuildTimer++;
        if (breakBuildTimer > 3)
        {
            isBuild = false;
            Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(BreakBuildModeAfterClick2));
            game.SetConnectToSettingsAfterBuild();
        }
    }

    private void BreakBuildModeAfterClick()
    {
        if (Input.GetMouseButtonUp(0))
        {
            isBuild = false;
            Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(BreakBuildModeAfterClick));
            game.SetConnectToSettingsAfterBuild();
        }
    }

    /// <summary>
    /// Moves the preview to the cursor. On the zone, the height is fixed at the zone object's y
    /// minus 0.1 instead of the hit height. Off the zone, the background hit is used. The tint
    /// shows whether the spot is free and inside the zone.
    /// </summary>
    private void Drag()
	{
		if(Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, 9000f, (int)zoneLayer))
		{
			pos_move = hit.point;
			pos_move.y = hit.transform.position.y - 0.1f;
		}
		else
		{
			Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, 9000f, (int)backLayer);
			pos_move = hit.point;
		}
		dragObj.transform.position = pos_move;
		if(fieldS.PlaceIsFree(pos_move, unitKey) && InBuildArea(pos_move))
		{
			dragM.material = mats[0];
            buildS.SetStatus(true, matsObj[0]);
		}
		else
		{
			dragM.material = mats[1];
            buildS.SetStatus(false, matsObj[1]);
        }
	}

	/// <summary>
	/// The cursor ray must hit the zone, and four rays cast 10 units down from 3 units above the
	/// point, offset by the unit radius along ±x and ±z, must all hit the zone as well. For radius
	/// 1 at (5,0,5), the probes start at (4,3,5), (6,3,5), (5,3,4) and (5,3,6).
	/// </summary>
	private bool InBuildArea(Vector3 n)
	{
		float radius = fieldS.unitsSize[unitKey];
		n.y += 3;
		Vector3 pos1 = n, pos2 = n, pos3 = n, pos4 = n;
		pos1.x -= radius;
		pos2.x += radius;
		pos3.z -= radius;
		pos4.z += radius;
		if(!Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), 9000f, (int)zoneLayer))
		{
			return false;
		}
		if(!Physics.Raycast(pos1, Vector3.down, 10f, (int)zoneLayer))
		{
			return false;
		}
		if(!Physics.Raycast(pos2, Vector3.down, 10f, (int)zoneLayer))
		{
			return false;
		}
		if(!Physics.Raycast(pos3, Vector3.down, 10f, (int)zoneLayer))
		{
			return false;
		}
		if(!Physics.Raycast(pos4, Vector3.down, 10f, (int)zoneLayer))
		{
			return false;
		}
		return true;
	}

    public bool OverUI()//point = лучше использовать вызов через таск
    {
        // Returns true when any UI raycast result lies under the cursor.
        PointerEventData pEvent = new PointerEventData(EventSystem.current);
        pEvent.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> result = new List<RaycastResult>();
        EventSystem.current.RaycastAll(pEvent, result);
        return result.Count > 0;
    }

    /// <summary>
    /// Registers every mesh and skinned mesh under obj with buildS, so the
    /// preview's materials can be switched between valid and blocked.
    /// </summary>
    private void AddRenderersRecursively(GameObject obj)
	{
		if (null == obj)
		{
			return;
		}
		foreach(Transform child in obj.transform)
		{
			if (null == child)
			{
				continue;
			}
			if(Main.HasComponent<MeshRenderer>(child.gameObject))
			{
				buildS.AddObjMaterial(child.gameObject.GetComponent<MeshRenderer>());
			}
			if(Main.HasComponent<SkinnedMeshRenderer>(child.gameObject))
			{
				buildS.AddObjSkinMaterial(child.gameObject.GetComponent<SkinnedMeshRenderer>());
			}
			AddRenderersRecursively(child.gameObject);
		}
	}

	/// <summary>
	/// n is a 1-based slot id; the popup is placed using that slot's pos.
	/// </summary>
	public void ShowSlotData(int n, string desSlot)
	{
		if(tabOpened==false)
		{
			slotDataS.SetMode(true);
			slotDataS.SetStats(arrSlots[n-1].pos, desSlot);
		}
	}

	public void CloseSlotData()
	{
		slotDataS.SetMode(false);
	}

    /// <summary>
    /// Runs once per frame in the build phase, and only while no tab is open. A number key on a
    /// usable slot either cancels the current build, when that slot is the one building, or starts
    /// that slot's build.
    /// </summary>
    private void PanelBuild()
    {
        if(tabOpened == false)
		{
            for(i = 0; i < 10; i++)
            {
                if(Input.GetKeyDown(keyCodes[i]))
                {
                    if(arrSlots[i].gameObject.activeSelf && arrSlots[i].canUse)
                    {
						if(choseSlotID==arrSlots[i].id)
                        {
                            BuildModeClose();
                            break;
                        }
						BuildModeClose();
						arrSlots[i].BTuse();
						break;
                    }
                }
            }
			if(isBuild)
			{
				Drag();
				// Cancel or a right click ends the build through the deferred right-click path;
				// the return stops a placement from happening on the same frame.
				if(Input.GetAxis("Cancel")>0 || Input.GetMouseButtonDown(1))
                {
                    BuildModeClose(false, true);
                    return;
				}
				if(Input.GetMouseButtonDown(0))
                {
                    buildMouseDown = true;
                }
                if (Input.GetMouseButtonUp(0))
				{
					buildMouseDown=false;
				}
				// A held button over a UI element places nothing, so clicks on the panel do not
				// reach the field.
				if(buildMouseDown && eventS.IsPointerOverGameObject()==false)
				{
					if(Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, 9000f, (int)zoneLayer))
					{
						if(InBuildArea(hit.point))
						{
                            // The ground level uses the same zone-height rule as Drag, so the
                            // placed object matches the preview's height.
                            float gL = hit.transform.position.y - 0.1f;
                            // After an entrance portal is placed, the next placement tries the
                            // exit first. On success the build closes and the slot at index 3 is
                            // used again.
                            if (createExitPortal && fieldS.AddPortal(typeBuild, hit.point, gL, false))
                            {
                                createExitPortal = false;
                                BuildModeClose();
                                arrSlots[3].BTuse();
                            }
                            else if(dataS.unitsKeys[typeBuild] == "Mine")
							{
								fieldS.AddMine(typeBuild, hit.point, gL);
							}
                            else if (dataS.unitsKeys[typeBuild] == "Portal")
                            {
                                // Only a successful entrance arms createExitPortal, so a failed
                                // entrance leaves the next press still placing an entrance.
                                if (fieldS.AddPortal(typeBuild, hit.point, gL, true))
                                {
                                    createExitPortal = true;
                                }
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Turret1")
                            {
                                fieldS.AddTurret1(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Zombie")
                            {
                                fieldS.AddZombie(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "ZombieTurret")
                            {
                                fieldS.AddZombieTurret(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Hypno")
                            {
                                fieldS.AddHypno(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Tesla")
                            {
                                fieldS.AddTesla(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Ufo")
                            {
                                fieldS.AddUfo(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Poison")
                            {
                                fieldS.AddPoison(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Bomb")
                            {
                                fieldS.AddBomb(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "HealArea")
                            {
                                fieldS.AddHealArea(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "SlowArea")
                            {
                                fieldS.AddSlowArea(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Turret2")
                            {
                                fieldS.AddTurret2(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Kamikaze")
                            {
                                fieldS.AddKamikaze(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "AirStrike")
                            {
                                fieldS.AddAirStrike(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Worm")
                            {
                                fieldS.AddWorm(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Dummy")
                            {
                                fieldS.AddDummy(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Firegun")
                            {
                                fieldS.AddFiregun(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "CrazyZone")
                            {
                                fieldS.AddCrazyZone(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Mortar")
                            {
                                fieldS.AddMortar(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Gens")
                            {
                                fieldS.AddGens(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Calls")
                            {
                                fieldS.AddCalls(typeBuild, hit.point, gL);
                            }
                            else if (dataS.unitsKeys[typeBuild] == "Reborn")
                            {
                                fieldS.AddReborn(typeBuild, hit.point, gL);
                            }
                            else
                            {
                                // Keys not matched above are placed by prefix. "Enemy" keys go to
                                // AddChar. "Unit" keys go to AddUnitChar with the side
                                // WeaponData.unitsLocationSide gives for their number, so "Unit7"
                                // uses entry 7. A key matching neither prefix places nothing.
                                string b = dataS.unitsKeys[typeBuild];
                                if (b.Length > 5)
                                {
                                    b = b.Remove(5, b.Length - 5);
                                    if (b == "Enemy")
                                    {
                                        fieldS.AddChar(dataS.unitsKeys[typeBuild], typeBuild, hit.point, gL);
                                    }
                                }
                                b = dataS.unitsKeys[typeBuild];
                                if (b.Length > 4)
                                {
                                    b = b.Remove(4, b.Length - 4);
                                    if (b == "Unit")
                                    {
                                        string unitNumber = dataS.unitsKeys[typeBuild];
                                        unitNumber = unitNumber.Remove(0, 4);
                                        fieldS.AddUnitChar(dataS.unitsKeys[typeBuild], typeBuild, hit.point, gL, WeaponData.unitsLocationSide[int.Parse(unitNumber)]);
                                    }
                                }
                            }
						}
					}
				}
			}
		}
    }

    public void UpdateUIbuttons()//от этого элемента
    {
        // Space or LeftControl acts as the play/pause button. Escape toggles the pause menu
        // without the click sound.
        if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.LeftControl))
        {
            BTplay();
        }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            BTsetting(false);
        }
    }    
    
    /// <summary>
    /// Seconds are rounded up, so any elapsed time already shows "00:01". For timeBattle = 61.2: 62
    /// seconds, which gives 1 minute and 2 seconds and the label "01:02".
    /// </summary>
    public void TimeActions()
    {
        timeBattle += Time.deltaTime;
        timeSeconds = Mathf.CeilToInt(timeBattle);
        timeMinutes = timeSeconds / 60;
        timeSeconds -= (60 * timeMinutes);
        timeTx.text = string.Format("{0:D2}:{1:D2}", timeMinutes, timeSeconds);
    }

	private void UIactions()
	{
		if(dragScroll)
		{
			dragP = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
			dragP.x += offsetDrag;
			// The handle follows the cursor in screen space, and its anchored x is then clamped to
			// the track from 84 to 192.
			rectT.position = new Vector3(dragP.x, rectT.position.y, rectT.position.z);

			if(rectT.anchoredPosition.x > 192)
			{
				rectT.anchoredPosition = new Vector3(192, rectT.anchoredPosition.y);
			}
			if(rectT.anchoredPosition.x < 84)
			{
				rectT.anchoredPosition = new Vector3(84, rectT.anchoredPosition.y);
			}

			// Maps the 108-wide track to a speed from 0.5 to 2.4: x = 84 gives 0.5 and x = 192
			// gives 2.4. Values between 0.9 and 1.1 snap to exactly 1.
			Time.timeScale = 0.5f + 1.9f * (rectT.anchoredPosition.x - 84)/108;
			if(Time.timeScale > 0.9f && Time.timeScale < 1.1f)
			{
				Time.timeScale = 1;
			}
			if(Time.timeScale >= 1)
			{
                timeScaleTx.text = "x" + Time.timeScale.ToString("#.#");
            }
			else
			{
                // The "#.#" format drops the leading zero, so speeds below 1 get "x0" added in
                // front: 0.5 shows as "x0.5" and 1 shows as "x1".
                timeScaleTx.text = "x0" + Time.timeScale.ToString("#.#");
            }
        }
	}
}
