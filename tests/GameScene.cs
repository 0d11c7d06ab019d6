using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UI = UnityEngine.UI;

// The Game scene as the editor holds it, and the prefabs its code loads: engine content, built here with just the
// objects and components the code looks up. Inspector links of a prefab are filled by Fill: a child named after
// the field, with the field's component.
public static class GameScene
{
	public const int ZoneLayer = 8, BackLayer = 11;
	public static readonly Vector3 Block = new Vector3(12f, 0f, 8f); // a level obstacle (BlockObj) inside the build zone
	public static readonly Vector3 ZoneSize = new Vector3(40f, 0.2f, 30f); // the build zone, centred on the origin
	static readonly Type[] panels = { typeof(WikiBase), typeof(QualitySettingsTab), typeof(TabSetupObj), typeof(MortarBomb) };
	static readonly List<Component> todo = new List<Component>();
	static readonly List<KeyValuePair<string, GameObject>> made = new List<KeyValuePair<string, GameObject>>();

	// The shared managers, as the first scene makes them; a test may set saved progress before Open.
	public static Saves Managers()
	{
		if (!Main.managerDone) ScriptableObject.CreateInstance<InitiatorGame>().Init();
		return Singleton<Saves>.use;
	}

	// What the map's play (or sandbox) button does, then the Game scene; frames until Gameplay.Start has run.
	public static Gameplay Open(int location, bool sandbox = false, bool tutorials = false)
	{
		Saves s = Managers();
		if (!tutorials) foreach (string k in new[] { "tutoMain", "tutoTurret", "tutoPortal" }) s.keep(k, 2);
		Main.location = location;
		Main.SandBoxMode = sandbox;
		Main.locationArmy = 1;
		Main.locationLight = 0;
		Singleton<ManagerFunctions>.use.ClearAll();
		Singleton<LoaderBg>.use.SetLoader(true);
		Prefabs();
		Gameplay g = Build();
		Engine.Frames(2);
		return g;
	}

	// A click on a world point: the pointer over it, the button pressed for a frame, then released.
	public static void Click(Gameplay g, Vector3 world, int button = 0)
	{
		Engine.mousePosition = g.cam.WorldToScreenPoint(world);
		Engine.MouseDown(button);
		Engine.Frame();
		Engine.MouseUp(button);
		Engine.Frame();
	}

	// The Game scene's objects: camera rig, canvas, event system and the object with Gameplay.
	public static Gameplay Build()
	{
		GameObject rig = Go("CameraRig", null, typeof(CameraMove)), cam = Go("Main Camera", rig.transform, typeof(Camera));
		rig.transform.position = new Vector3(0f, 30f, -28f);
		rig.transform.eulerAngles = new Vector3(55f, 0f, 0f);
		CameraMove cm = rig.GetComponent<CameraMove>();
		cm.cam = cam.GetComponent<Camera>();
		cm.skinT = rig.transform;
		GameObject canvas = Go("Canvas", null, typeof(RectTransform), typeof(Canvas));
		((RectTransform)canvas.transform).sizeDelta = new Vector2(1920f, 1080f);
		GameObject n = Go("Game", null, typeof(Gameplay), typeof(MissionData), typeof(ConstructorField), typeof(ChangeFont));
		Gameplay g = n.GetComponent<Gameplay>();
		g.camS = cm;
		g.cam = cm.cam;
		g.canvasT = canvas.transform;
		g.eventS = Go("EventSystem", null, typeof(EventSystem)).GetComponent<EventSystem>();
		g.camEffects = Go("camEffects", null);
		n.GetComponent<MissionData>().camS = cm;
		todo.Clear();
		return g;
	}

	public static GameObject Go(string name, Transform parent, params Type[] comps)
	{
		GameObject g = new GameObject { name = name };
		if (parent is RectTransform) Comp(g, typeof(RectTransform));
		if (parent != null) g.transform.SetParent(parent, false);
		foreach (Type t in comps) Comp(g, t);
		return g;
	}

	static Component Comp(GameObject g, Type t)
	{
		Component c = (Component)typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(t).Invoke(g, null);
		if (c != null) return c;
		c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(g, null);
		todo.Add(c);
		return c;
	}

	static GameObject P(string path, params Type[] comps)
	{
		GameObject g = Go(path.Substring(path.LastIndexOf('/') + 1), null, comps);
		made.Add(new KeyValuePair<string, GameObject>(path, g));
		return g;
	}

	// Inspector fields of the game's components that link a part of the prefab: a GameObject, a transform, an
	// engine component (a text, an image, particles) or one of the sub-panels.
	static void Fill()
	{
		for (int i = 0; i < todo.Count; i++)
			for (Type t = todo[i].GetType(); t.Assembly == typeof(Gameplay).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					bool part = ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft) && (Array.IndexOf(panels, ft) >= 0
						|| ft.Assembly == typeof(GameObject).Assembly && ft != typeof(Camera) && ft != typeof(EventSystem));
					if (!part || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector)) || (UnityEngine.Object)f.GetValue(todo[i]) != null) continue;
					Transform k = todo[i].transform.Find(f.Name) ?? Go(f.Name, todo[i].transform).transform;
					if (f.Name == "soundObj") Comp(k.gameObject, typeof(AudioSource));
					f.SetValue(todo[i], ft == typeof(GameObject) ? k.gameObject : ft == typeof(Transform) ? k : (object)Comp(k.gameObject, ft));
				}
		todo.Clear();
	}

	// A unit: Char (or a kind of it) with its agent and a model with an animator and weapon and shield points.
	static GameObject Unit(GameObject u)
	{
		Go("skin", u.transform, typeof(Animator), typeof(CharSkin));
		Comp(u, typeof(NavMeshAgent));
		return u;
	}

	// A placed object: clickable (collider, tag BuildObj) and outlined.
	static GameObject Placed(GameObject g)
	{
		g.tag = "BuildObj";
		BoxCollider b = (BoxCollider)Comp(g, typeof(BoxCollider));
		b.center = new Vector3(0f, 1f, 0f);
		b.size = new Vector3(1.6f, 2f, 1.6f);
		Comp(g, typeof(OutlineObj));
		return g;
	}

	static void Prefabs()
	{
		made.Clear();
		for (int l = 1; l <= 3; l++) Location(l);
		foreach (string n in new[] { "Zombie", "HealArea", "Poison", "RebornUnit" }) P("Prefabs/Effect/" + n, typeof(PoolEffect), typeof(ParticleSystem));
		foreach (string n in new[] { "BoomMine", "BoomPower2", "BoomPower3", "HypnoChar" }) P("Prefabs/Effect/" + n, typeof(Boom), typeof(ParticleSystem));
		P("Prefabs/Effect/LightBolt", typeof(LightningBoltScript));
		foreach (string n in new[] { "statArmyTab:StatTab", "PauseTab:PauseTab", "slot:SlotBuild", "slotSandbox:SlotBuildSandBox",
			"TargetUI:TargetUI", "TargetSlot:TargetSlot", "ActiveTaskSlot:ActiveTask", "DesTask:DesTask", "SavesTab:TabSaves",
			"SavesSlot:SavesSlot", "NewWeapon:NewWeaponTab", "DesReward:DesReward", "RewardSlot:RewardSlot", "NewLevelShow:NewLevelShow",
			"WinTab:WinTab", "lookSeeBT:LookSeeBT", "Tutorial/TutorialMain:Tutorial1", "Tutorial/TutorialObj:TutorialObj",
			"Tutorial/Arrow:ArrowDanceSkin", "Tutorial/CoverZones:CoverZones" })
			P("Prefabs/UI/" + n.Split(':')[0], typeof(RectTransform), typeof(Gameplay).Assembly.GetType(n.Split(':')[1]));
		Comp(Find("Prefabs/UI/TargetUI"), typeof(TasksData));
		Comp(Find("Prefabs/UI/slot"), typeof(UI.Button));
		GameObject ui = P("Prefabs/UI/UIpanel", typeof(RectTransform), typeof(UIpanel), typeof(ResolutionManager)), sd = P("Prefabs/UI/slotData", typeof(RectTransform), typeof(SlotData));
		foreach (string n in new[] { "Look", "Play", "Play2", "Scroll", "bg" }) Go(n, n == "bg" ? sd.transform : ui.transform);
		foreach (string n in new[] { "timeTx", "scaletimeTx", "rewardObj/rewardTx", "infoClearButton/nameTx", "nameTx" })
		{
			Transform p = n == "nameTx" ? sd.transform : ui.transform;
			if (n.Contains("/")) p = Go(n.Split('/')[0], p).transform;
			Go(n.Substring(n.IndexOf('/') + 1), p, typeof(TextMeshProUGUI));
		}

		Placed(Unit(P("Prefabs/ObjGame/BaseObj/Enemy", typeof(Char))));
		Placed(Unit(Go("Kamikaze", P("Prefabs/ObjGame/Field/level2/Kamikaze").transform, typeof(Kamikaze))));
		GameObject d = Placed(P("Prefabs/ObjGame/Field/level3/Dummy", typeof(Dummy), typeof(Char)));
		Go("charObj", d.transform, typeof(Animator), typeof(CharSkin));
		Transform mortar = P("Prefabs/ObjGame/Field/level3/Mortar", typeof(Mortar)).transform;
		Go("gunBarrel", mortar, typeof(Animator));
		Go("shell", Go("bomb", mortar, typeof(MortarBomb)).transform);
		foreach (string n in new[] { "1/Mine", "1/Portal", "1/Turret1", "1/ZombieTurret", "1/Tesla", "1/Hypno", "1/Ufo", "2/Poison", "2/Bomb",
			"2/HealArea", "2/SlowArea", "2/Turret2", "2/AirStrike", "3/Worm", "3/Firegun", "3/CrazyZone", "3/Mortar", "3/Gens", "3/Calls", "3/Reborn" })
			Placed(Find("Prefabs/ObjGame/Field/level" + n) ?? P("Prefabs/ObjGame/Field/level" + n, typeof(Gameplay).Assembly.GetType(n.Substring(2))));
		foreach (string n in new[] { "UfoBoat", "AirStrikeBomb", "GensElement", "ZombieBullet" }) P("Prefabs/ObjGame/BaseObj/" + n, typeof(Gameplay).Assembly.GetType(n));
		P("Prefabs/ObjGame/BaseObj/Turret1Bullet", typeof(Bullet));
		P("Prefabs/ObjGame/BaseObj/Turret2Bullet", typeof(Bullet));
		P("Prefabs/ObjGame/BaseObj/ZoneBuild", typeof(MeshRenderer));
		P("Prefabs/ObjGame/Heroes/Weapons/weapon102", typeof(MeshRenderer));
		P("Prefabs/ObjGame/Heroes/BulletChar", typeof(BulletChar));
		P("Prefabs/ObjGame/Heroes/Arrow", typeof(Arrow), typeof(Rigidbody));
		Go("skin", P("Prefabs/ObjGame/Heroes/Grenade", typeof(Grenade)).transform);
		GameObject boom = P("Prefabs/ObjGame/Heroes/BoomHero", typeof(BoomHero));
		for (int i = 0; i < 6; i++) Go("part" + i, boom.transform, typeof(Rigidbody));

		// The preview that follows the pointer while a slot is chosen: its model (animator, weapon points) and barrel.
		GameObject drag = Go("drag", null, typeof(DragBuildObj));
		Go("skin", drag.transform, typeof(Animator), typeof(CharSkin), typeof(MeshRenderer));
		List<string> keys = new List<string>(WeaponData.weaponLocation1);
		keys.AddRange(WeaponData.weaponLocation2);
		keys.AddRange(WeaponData.weaponLocation3);
		for (int i = 1; i < WeaponData.unitsLocationSide.Length; i++) keys.Add("Unit" + i);

		Fill();
		foreach (KeyValuePair<string, GameObject> m in made) Engine.SetAsset(m.Key, m.Value);
		foreach (string k in keys) Engine.SetAsset("Prefabs/ObjGame/WeaponsDrag/" + k, drag);
	}

	static GameObject Find(string path) => made.Find(m => m.Key == path).Value;

	// One location's level, navigation, lights, viewpoints and army arrangements.
	static void Location(int l)
	{
		GameObject lv = P("Prefabs/LEVELS/LEVEL" + l), z = Go("[ZONE]", lv.transform, typeof(BoxCollider)), back = Go("back", lv.transform, typeof(BoxCollider));
		z.layer = ZoneLayer;
		z.transform.localPosition = new Vector3(0f, ZoneSize.y / 2f, 0f);
		z.GetComponent<BoxCollider>().size = ZoneSize;
		back.layer = BackLayer;
		back.transform.localPosition = new Vector3(0f, -0.5f, 0f);
		back.GetComponent<BoxCollider>().size = new Vector3(400f, 1f, 400f);
		Go("[PHYSICS]", lv.transform);
		Go("ZoneClick", lv.transform);
		BlockObj b = Go("rock", lv.transform, typeof(BlockObj)).GetComponent<BlockObj>();
		b.transform.localPosition = Block;
		b.distX = b.distZ = 1.5f;
		CrazyZonePoints cz = Go("[CRAZY]", lv.transform, typeof(CrazyZonePoints)).GetComponent<CrazyZonePoints>();
		cz.pointsT = new Transform[3];
		for (int i = 0; i < 3; i++) (cz.pointsT[i] = Go("point", cz.transform).transform).localPosition = new Vector3(-10f + 10f * i, 0f, 5f);

		Go("[OBJ]", P("Prefabs/LEVELS/NAV" + l, typeof(NavBase), typeof(NavMeshSurface)).transform);
		GameObject light = P("Prefabs/LEVELS/LIGHT_" + l);
		for (int i = 0; i < 3; i++) Go("light" + i, light.transform);
		LookSee ls = P("Prefabs/LEVELS/LookSee" + l, typeof(LookSee)).GetComponent<LookSee>();
		ls.lookPoints = Go("lookPoints", ls.transform);
		ls.buttonPoints = Go("buttonPoints", ls.transform);
		for (int i = 0; i < 2; i++)
		{
			Go("look" + i, ls.lookPoints.transform, typeof(LookPoint)).GetComponent<LookPoint>().fieldOf = 40f;
			ls.lookPoints.transform.GetChild(i).position = new Vector3(-20f + 40f * i, 20f, -20f);
			Go("button" + i, ls.buttonPoints.transform).transform.position = new Vector3(-20f + 40f * i, 0f, 0f);
		}

		// "[ARMY 1]" stands south of the zone and "[ARMY 2]" north of it: a melee group of 3 and a ranged group of 2 each,
		// of the location's own unit kinds (CharData).
		GameObject a = P("Prefabs/Army/Level" + l + "/ARMIES_1");
		for (int side = 1; side <= 2; side++)
		{
			Transform army = Go("[ARMY " + side + "]", a.transform).transform;
			for (int j = 0; j < 2; j++)
			{
				GameObject grp = Go("group", army, typeof(SetArmyType));
				grp.GetComponent<SetArmyType>().type = 8 * (l - 1) + 4 * (side - 1) + 1 + 2 * j;
				for (int u = 0; u < 3 - j; u++)
					Unit(Go("unit", grp.transform, typeof(Char))).transform.position = new Vector3(-12f + 4f * u + 14f * j, 0f, side == 1 ? -20f : 20f);
			}
		}
		for (int n = 2; n <= 9; n++) made.Add(new KeyValuePair<string, GameObject>("Prefabs/Army/Level" + l + "/ARMIES_" + n, a));
	}
}
