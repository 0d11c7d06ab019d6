/*
 * Places characters, turrets, traps and other buildables onto the battlefield, and keeps the
 * game's per-type lists and counters in step with what exists. Each Add method sets the target
 * height to posY and asks PlaceIsFree whether the spot overlaps anything on the x/z plane. It then
 * instantiates a prefab from Resources, initialises its component, sizes its BuildUnit block from
 * unitsSize, registers it with game and outlines it through ActivateOutline. Init must run first
 * because it stores game and fills unitsSize, and uiPanel must be assigned before any Add method
 * that closes build mode. The mutation and summon methods spawn characters at a given transform
 * with no placement check and no outline.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConstructorField : MonoBehaviour {
	Gameplay game;
	/// <summary>
	/// Most recently instantiated object. Every Add or spawn call replaces it, and ActivateOutline
	/// reads it, so that helper must run after ns is assigned in the same method.
	/// </summary>
	GameObject ns;
	Char charS;
	/// <summary>
	/// Entrance portal created by the last AddPortal call with isEnter true. The following call
	/// with isEnter false places this portal's exit, so an exit call needs an entrance call before
	/// it.
	/// </summary>
	Portal portalObj;
	OutlineObj outlineChoseChar;
	/// <summary>
	/// When true, the placement counts as a drag. Objects that take parameters copy them from
	/// game.savedDragS, and build mode is closed after placing. Only some Add methods reset this
	/// flag to false afterwards.
	/// </summary>
	[HideInInspector] public bool isDragOnField;
	/// <summary>
	/// Set by ActivateOutline to the object it just outlined. It is left unchanged when a placement
	/// is refused, and by the spawn methods, which skip outlining.
	/// </summary>
	public GameObject lastCreatedObj;
	UIpanel panelS;

	/// <summary>
	/// Half-extent footprint for each placeable key, filled once by SetSizeUnits according to
	/// Main.location. Dictionary.Add throws on a duplicate key, so Init must not run twice. Reading
	/// a key that was not added for the current location throws KeyNotFoundException.
	/// </summary>
	public Dictionary<string, float> unitsSize = new Dictionary<string, float>();
	/// <summary>
	/// Shared loop counters kept as fields: SetSizeUnits uses i and PlaceIsFree uses i2.
	/// </summary>
	int i, i2;

	/// <summary>
	/// Write-only. It stores the panel used to close build mode and to clear buildMouseDown.
	/// </summary>
	public UIpanel uiPanel {
		set { panelS = value; }
	}

	/// <summary>
	/// Must be called before any placement, since every other method dereferences game and reads
	/// unitsSize. Main.location has to be set already, and must stay the same afterwards for
	/// PlaceIsFree's key lookups to match.
	/// </summary>
	public void Init(Gameplay g) {
		game = g;
		SetSizeUnits();
	}

	/// <summary>
	/// Places an alien character from a key such as "Enemy3". Removing the first five characters
	/// leaves "3", which is parsed and raised by 100 to 103, the index passed to Char.Init with
	/// army type 3. A remainder that is not a number makes int.Parse throw, and the full key must
	/// also exist in unitsSize.
	/// </summary>
	public void AddChar(string typeChar, int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, typeChar)) return;

		//создание
		ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/Enemy"), game.army3, false) as GameObject;
	 	ns.transform.position = p;

		int indexNewChar = int.Parse(typeChar.Remove(0, 5));
		indexNewChar += 100;
	 	charS = ns.GetComponent<Char>();
	 	charS.objNameID = typeChar;
	 	charS.typeBuild = n;
		// The GameObject's instance ID is passed as the character's identifier. Most other
		// character spawns in this class pass false as the last argument, while AddUnitChar passes
		// true.
		charS.Init(game, indexNewChar, 3, ns.GetInstanceID(), game.boomHeroesPool, game.objHeroesPool, 0, false);

	    ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[typeChar]);
									
		//подсветка обьекта
		ActivateOutline(true);
		//добавка персонажа в список
	 	game.arrChars.Add(charS);
	 	game.arrArmy3.Add(charS);
	 	game.nOfArmy3 = game.arrArmy3.Count;

	 	game.charsOf = game.arrChars.Count;
	 	// Stat slot 2 holds the army 3 count, while AddUnitChar uses slots 0 and 1 for armies 1
	 	// and 2.
	 	game.statS.SetData(2, game.nOfArmy3);

	 	// SetUnitAndCheckLimit(n) is always evaluated first, because || goes left to right. The
	 	// panel closes build mode when that call returns false, or whenever the placement came
	 	// from a drag.
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
	 		panelS.BuildModeClose(true);
	 	}

		//звук
	 	if (indexNewChar == 104) Singleton<Sounds>.use.So("sniperSet");
	 	else Singleton<Sounds>.use.So2("alienPlace", 0.7f);
	}

	/// <summary>
	/// Places a sandbox unit from a key such as "Unit12". Removing the first four characters leaves
	/// "12", used as the index with no offset. armyTypeChar 1 sends it to army 1 with stat slot 0,
	/// and any other value sends it to army 2 with slot 1. The "Unit" keys come from the sandbox
	/// range loop in SetSizeUnits.
	/// </summary>
	public void AddUnitChar(string typeChar, int n, Vector3 p, float posY, int armyTypeChar) {
		p.y = posY;
		if (!PlaceIsFree(p, typeChar)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/Enemy"), game.army3, false) as GameObject;
		ns.transform.position = p;

		int indexNewChar = int.Parse(typeChar.Remove(0, 4));
		charS = ns.GetComponent<Char>();
	 	charS.objNameID = typeChar;
	 	charS.typeBuild = n;
		charS.Init(game, indexNewChar, armyTypeChar, ns.GetInstanceID(), game.boomHeroesPool, game.objHeroesPool, 0, true);

	    ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[typeChar]);

		ActivateOutline(true);
	 	game.arrChars.Add(charS);
	 	if (armyTypeChar == 1) {
	 		game.arrArmy1.Add(charS);
			game.nOfArmy1 = game.arrArmy1.Count;
			game.charsOf = game.arrChars.Count;
		 	game.statS.SetData(0, game.nOfArmy1);
	    } else {
	     	game.arrArmy2.Add(charS);
			game.nOfArmy2 = game.arrArmy2.Count;
			game.charsOf = game.arrChars.Count;
		 	game.statS.SetData(1, game.nOfArmy2);
		}

	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
	 		panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So2("alienPlace", 0.7f);
	}

	/// <summary>
	/// Creates a mine with no parent. ActivateOutline(false) then moves it under game.levelBuild,
	/// and its component goes into arrMine, which PlaceIsFree checks on location 1.
	/// </summary>
	public void AddMine(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "Mine")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level1/Mine")) as GameObject;
		 ns.transform.position = p;
		 ns.GetComponent<Mine>().Init(n);		
		 ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Mine"]);
		 game.arrMine.Add(ns.GetComponent<Mine>());
				
		ActivateOutline(false);

	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
	 		panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("place");
	}
		
	/// <summary>
	/// Builds a portal in two calls: isEnter true creates the entrance, and isEnter false places
	/// the exit of that same entrance. It returns false only when the spot is occupied, so the
	/// caller can tell whether the step took effect.
	/// </summary>
	public bool AddPortal(int n, Vector3 p, float posY, bool isEnter) {
		p.y = posY;
		if (!PlaceIsFree(p, "Portal")) return false;
		
		if (isEnter) {
			ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level1/Portal")) as GameObject;
			ns.transform.position = p;
			ns.GetComponent<Portal>().Init(n);
			game.arrPortal.Add(ns.GetComponent<Portal>());
		    ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Portal"]);
			// Read back as the last list entry, which is the portal just added above.
			portalObj = game.arrPortal[game.arrPortal.Count-1];
			ActivateOutline(false);
			Singleton<Sounds>.use.So("place");
		} else {
			// The exit step creates no new object and no outline, and it never closes build mode.
			// It moves the stored entrance's exit object and second circle to p, and records
			// exitPos so PlaceIsFree also blocks the exit spot.
			portalObj.exitObj.SetActive(true);
			portalObj.exitObj.transform.position = p;
			portalObj.circleObj2.transform.position = p;
			portalObj.exitPos = p;
			// The unit is counted against the limit only when the exit is placed, and the call's
			// result is not used on this path.
			game.SetUnitAndCheckLimit(n);
			Singleton<Sounds>.use.So("place");
		}
  	
		return true;
	}
		
	/// <summary>
	/// Places a turret. On a drag it copies savedDragS param1 and param2 into parameter slots 1 and
	/// 2 before the close check.
	/// </summary>
	public void AddTurret1(int n, Vector3 p, float posY) { 
		p.y = posY;
		if (!PlaceIsFree(p, "Turret1")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level1/Turret1")) as GameObject;
		 ns.transform.position = p;		
		 ns.GetComponent<Turret1>().Init(game, n);		
		 game.arrTurret1.Add(ns.GetComponent<Turret1>());
		 ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Turret1"]);

		if (isDragOnField) {
			ns.GetComponent<Turret1>().SetParam(game.savedDragS.param1, 1);
			ns.GetComponent<Turret1>().SetParam(game.savedDragS.param2, 2);
		}

		Singleton<Sounds>.use.So("turretPlace");
		ActivateOutline(false);

	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
	 		panelS.BuildModeClose(true);
	 	}
	 	// Cleared after the close check, which still had to see the drag flag, so the next
	 	// placement is not treated as a drag.
	 	isDragOnField = false;
	}

	/// <summary>
	/// Places a zombie with fixed index 200 and army type 4. It is created under army3, but
	/// ActivateOutline(false) moves it to levelBuild. CheckZombieSlot runs after the army 4 list
	/// and the counters are updated.
	/// </summary>
	public void AddZombie(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "Zombie")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/Enemy"), game.army3, false) as GameObject;
		ns.transform.position = p;

		charS = ns.GetComponent<Char>();
		charS.objNameID = "Zombie";
	 	charS.typeBuild = n;
		charS.Init(game, 200, 4, ns.GetInstanceID(), game.boomHeroesPool, game.objHeroesPool, 0, false);

		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Zombie"]);

		ActivateOutline(false);

		game.arrChars.Add(charS);
	 	game.arrArmy4.Add(charS);
		game.nOfArmy4 = game.arrArmy4.Count;
	 	game.charsOf = game.arrChars.Count;
	 	game.CheckZombieSlot();

	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
	 		panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("zombiePlace");
	}
		
	/// <summary>
	/// Turns a victim into a zombie at the victim's position and rotation. There is no placement
	/// check, BuildUnit sizing or outline, and SetToZombie(1) switches the new character's state.
	/// </summary>
	public void MutationToZombie(Transform victimT) {
		game.targetS.SetZombie();

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/Enemy")) as GameObject;
		charS = ns.GetComponent<Char>();
		charS.objNameID = "Zombie";
		charS.Init(game, 200, 4, ns.GetInstanceID(), game.boomHeroesPool, game.objHeroesPool, 0, false);
		charS.skinT.position = victimT.position;
		charS.skinT.eulerAngles = victimT.eulerAngles;
		charS.SetToZombie(1);

		game.arrChars.Add(charS);
	 	game.arrArmy4.Add(charS);
		game.nOfArmy4 = game.arrArmy4.Count;
	 	game.charsOf = game.arrChars.Count;
	 	game.CheckZombieSlot();

	 	// zombieEffect works as a ring. For example, with 3 effects and nextZombieEffect at 2,
	 	// effect 2 spawns one unit above the new zombie's skin, and the index rises to 3 and wraps
	 	// back to 0.
	 	game.zombieEffect[game.nextZombieEffect].Spawn();
	 	game.zombieEffect[game.nextZombieEffect].gameObject.transform.position = new Vector3(charS.skinT.position.x, charS.skinT.position.y+1, charS.skinT.position.z);
	 	game.nextZombieEffect++;
	 	if (game.nextZombieEffect >= game.zombieEffect.Count) game.nextZombieEffect = 0;

		Singleton<Sounds>.use.TimeSound("zombieNew");
	}

	/// <summary>
	/// Places a zombie turret. Like the turret path, it copies both drag parameters, then clears
	/// isDragOnField after the close check.
	/// </summary>
	public void AddZombieTurret(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "ZombieTurret")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level1/ZombieTurret")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<ZombieTurret>().Init(game, n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["ZombieTurret"]);
		game.arrZombieTurret.Add(ns.GetComponent<ZombieTurret>());
		if (isDragOnField) {
			ns.GetComponent<ZombieTurret>().SetParam(game.savedDragS.param1, 1);
			ns.GetComponent<ZombieTurret>().SetParam(game.savedDragS.param2, 2);
		}

		ActivateOutline(false);

	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
	 		panelS.BuildModeClose(true);
	 	}
	 	isDragOnField = false;

	 	Singleton<Sounds>.use.So("syringePlace");
	}
		
	/// <summary>
	/// Plain placement path with no drag parameters. isDragOnField is read for the close check but
	/// not reset here.
	/// </summary>
	public void AddTesla(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "Tesla")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level1/Tesla")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<Tesla>().Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Tesla"]);
		game.arrTesla.Add(ns.GetComponent<Tesla>());
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("teslaPlace");
	}

	/// <summary>
	/// Same plain path as AddTesla, using the Hypno prefab, list and size key.
	/// </summary>
	public void AddHypno(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "Hypno")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level1/Hypno")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<Hypno>().Init(n);	
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Hypno"]);
		game.arrHypno.Add(ns.GetComponent<Hypno>());
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("gypnoPlace");
	}

	/// <summary>
	/// PlaceIsFree returns true at once for "Ufo", so a UFO may overlap anything. On a drag only
	/// param1 is copied, and both the panel's buildMouseDown and the drag flag are cleared
	/// afterwards.
	/// </summary>
	public void AddUfo(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "Ufo")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level1/Ufo")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<Ufo>().Init(game, n);
		game.arrUfo.Add(ns.GetComponent<Ufo>());
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Ufo"]);
		if (isDragOnField) ns.GetComponent<Ufo>().SetParam(game.savedDragS.param1, 1);

		ActivateOutline(false);
		
		if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
		}
		panelS.buildMouseDown = false;

		isDragOnField = false;

		Singleton<Sounds>.use.So("place");
	}

	/// <summary>
	/// Loads its prefab from the level2 folder. Its size key exists only when Main.location is 2.
	/// </summary>
	public void AddPoison(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "Poison")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level2/Poison")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<Poison>().Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Poison"]);
		game.arrPoison.Add(ns.GetComponent<Poison>());
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("PoisonPlace");
	}

	/// <summary>
	/// Plain path, except that a drag copies param1 alone into slot 1.
	/// </summary>
	public void AddBomb(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "Bomb")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level2/Bomb")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<Bomb>().Init(game, n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Bomb"]);

		game.arrBomb.Add(ns.GetComponent<Bomb>());
		if (isDragOnField) ns.GetComponent<Bomb>().SetParam(game.savedDragS.param1, 1);
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("place");
	}

	/// <summary>
	/// Plain path for the heal area, checked by PlaceIsFree on location 2.
	/// </summary>
	public void AddHealArea(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "HealArea")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level2/HealArea")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<HealArea>().Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["HealArea"]);
		game.arrHealArea.Add(ns.GetComponent<HealArea>());
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("HealAreaPlace");
	}

	/// <summary>
	/// Plain path for the slow area, reusing the Hypno placement sound.
	/// </summary>
	public void AddSlowArea(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "SlowArea")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level2/SlowArea")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<SlowArea>().Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["SlowArea"]);
		game.arrSlowArea.Add(ns.GetComponent<SlowArea>());
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("gypnoPlace");
	}

	/// <summary>
	/// Turret path for the second turret type. It copies both drag parameters and then clears the
	/// drag flag.
	/// </summary>
	public void AddTurret2(int n, Vector3 p, float posY) { 
		p.y = posY;
		if (!PlaceIsFree(p, "Turret2")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level2/Turret2")) as GameObject;
		ns.transform.position = p;		
		ns.GetComponent<Turret2>().Init(game, n);		
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Turret2"]);
		game.arrTurret2.Add(ns.GetComponent<Turret2>());
		
		if (isDragOnField) {
			ns.GetComponent<Turret2>().SetParam(game.savedDragS.param1, 1);
			ns.GetComponent<Turret2>().SetParam(game.savedDragS.param2, 2);
		}

		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}
	 	isDragOnField = false;

		Singleton<Sounds>.use.So("turret2Place");
	}

	/// <summary>
	/// The Kamikaze prefab root is only a container: its first child carries Char, BuildUnit,
	/// Kamikaze and OutlineObj, so ns points at that child. ActivateOutline(false) moves the child
	/// to levelBuild and leaves the root under army3. The character uses index 201 and army type 5.
	/// </summary>
	public void AddKamikaze(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "Kamikaze")) return;

		GameObject parentObj = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level2/Kamikaze"), game.army3, false) as GameObject;
		ns = parentObj.transform.GetChild(0).gameObject;
		ns.transform.position = p;

		charS = ns.GetComponent<Char>();
		charS.objNameID = "Kamikaze";
	 	charS.typeBuild = n;
		charS.Init(game, 201, 5, ns.GetInstanceID(), game.boomHeroesPool, game.objHeroesPool, 0, false);

		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["Kamikaze"]);
		ns.GetComponent<Kamikaze>().InitKamikaze(n);
		game.arrKamikaze.Add(ns.GetComponent<Kamikaze>());

		ActivateOutline(false);

		game.arrChars.Add(charS);
	 	game.arrArmy5.Add(charS);
		game.nOfArmy5 = game.arrArmy5.Count;
	 	game.charsOf = game.arrChars.Count;
	 	game.CheckZombieSlot();

	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
	 		panelS.BuildModeClose(true);
	 	}
	 	isDragOnField = false;

	 	Singleton<Sounds>.use.So("kamikazePlace");
	}

	/// <summary>
	/// PlaceIsFree returns true at once for "AirStrike", so overlaps are allowed. Drag parameters
	/// go through the InterfaceObjSetup component rather than AirStrike itself.
	/// </summary>
	public void AddAirStrike(int n, Vector3 p, float posY) {
		p.y = posY;
		if (!PlaceIsFree(p, "AirStrike")) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level2/AirStrike")) as GameObject;
		ns.transform.position = p;
		ns.GetComponent<AirStrike>().Init(game, n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize["AirStrike"]);
		game.arrAirStrike.Add(ns.GetComponent<AirStrike>());
		if (isDragOnField) {
			ns.GetComponent<InterfaceObjSetup>().SetParam(game.savedDragS.param1, 1);
			ns.GetComponent<InterfaceObjSetup>().SetParam(game.savedDragS.param2, 2);
		}

		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}
	 	isDragOnField = false;
	 	panelS.buildMouseDown = false;

		Singleton<Sounds>.use.So("place");
	}

	/// <summary>
	/// nameObj serves as both the prefab name under level3 and the unitsSize key, so the two must
	/// match.
	/// </summary>
	public void AddWorm(int n, Vector3 p, float posY) {
		p.y = posY;
		string nameObj = "Worm";
		if (!PlaceIsFree(p, nameObj)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level3/" + nameObj)) as GameObject;
		ns.transform.position = p;
		Worm s = ns.GetComponent<Worm>();
		s.Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[nameObj]);
		game.arrWorm.Add(s);
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("PoisonPlace");
	}

	/// <summary>
	/// Same level3 path as AddWorm, with a Dummy component that takes only n.
	/// </summary>
	public void AddDummy(int n, Vector3 p, float posY) {
		p.y = posY;
		string nameObj = "Dummy";
		if (!PlaceIsFree(p, nameObj)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level3/" + nameObj)) as GameObject;
		ns.transform.position = p;
		Dummy s = ns.GetComponent<Dummy>();
		s.Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[nameObj]);
		game.arrDummy.Add(s);
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("PoisonPlace");
	}

	/// <summary>
	/// Level3 path with drag parameter copying in slots 1 and 2. isDragOnField is cleared after the
	/// close check.
	/// </summary>
	public void AddFiregun(int n, Vector3 p, float posY) {
		p.y = posY;
		string nameObj = "Firegun";
		if (!PlaceIsFree(p, nameObj)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level3/" + nameObj)) as GameObject;
		ns.transform.position = p;
		Firegun s = ns.GetComponent<Firegun>();
		s.Init(game, n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[nameObj]);
		game.arrFiregun.Add(s);

		if (isDragOnField) {
			s.SetParam(game.savedDragS.param1, 1);
			s.SetParam(game.savedDragS.param2, 2);
		}
		
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}
		isDragOnField = false;

		Singleton<Sounds>.use.So("PoisonPlace");
	}

	/// <summary>
	/// Plain level3 path for the crazy zone.
	/// </summary>
	public void AddCrazyZone(int n, Vector3 p, float posY) {
		p.y = posY;
		string nameObj = "CrazyZone";
		if (!PlaceIsFree(p, nameObj)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level3/" + nameObj)) as GameObject;
		ns.transform.position = p;
		CrazyZone s = ns.GetComponent<CrazyZone>();
		s.Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[nameObj]);
		game.arrCrazyZone.Add(s);
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("PoisonPlace");
	}

	/// <summary>
	/// Copies drag parameters like AddFiregun but does not reset isDragOnField afterwards.
	/// </summary>
	public void AddMortar(int n, Vector3 p, float posY) {
		p.y = posY;
		string nameObj = "Mortar";
		if (!PlaceIsFree(p, nameObj)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level3/" + nameObj)) as GameObject;
		ns.transform.position = p;
		Mortar s = ns.GetComponent<Mortar>();
		s.Init(game, n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[nameObj]);
		game.arrMortar.Add(s);

		if (isDragOnField) {
			s.SetParam(game.savedDragS.param1, 1);
			s.SetParam(game.savedDragS.param2, 2);
		}

		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("PoisonPlace");
	}

	/// <summary>
	/// Plain level3 path. Gens objects are checked by PlaceIsFree on location 3.
	/// </summary>
	public void AddGens(int n, Vector3 p, float posY) {
		p.y = posY;
		string nameObj = "Gens";
		if (!PlaceIsFree(p, nameObj)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level3/" + nameObj)) as GameObject;
		ns.transform.position = p;
		Gens s = ns.GetComponent<Gens>();
		s.Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[nameObj]);
		game.arrGens.Add(s);
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("PoisonPlace");
	}

	/// <summary>
	/// Level3 path whose component takes game and copies both drag parameters.
	/// </summary>
	public void AddCalls(int n, Vector3 p, float posY) {
		p.y = posY;
		string nameObj = "Calls";
		if (!PlaceIsFree(p, nameObj)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level3/" + nameObj)) as GameObject;
		ns.transform.position = p;
		Calls s = ns.GetComponent<Calls>();
		s.Init(game, n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[nameObj]);
		game.arrCalls.Add(s);

		if (isDragOnField) {
			s.SetParam(game.savedDragS.param1, 1);
			s.SetParam(game.savedDragS.param2, 2);
		}
		
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("PoisonPlace");
	}
		
	/// <summary>
	/// Plain level3 path for the reborn object.
	/// </summary>
	public void AddReborn(int n, Vector3 p, float posY) {
		p.y = posY;
		string nameObj = "Reborn";
		if (!PlaceIsFree(p, nameObj)) return;

		ns = Instantiate(Resources.Load("Prefabs/ObjGame/Field/level3/" + nameObj)) as GameObject;
		ns.transform.position = p;
		Reborn s = ns.GetComponent<Reborn>();
		s.Init(n);
		ns.GetComponent<BuildUnit>().SetBlockSize(unitsSize[nameObj]);
		game.arrReborn.Add(s);
		ActivateOutline(false);
		
	 	if (!game.SetUnitAndCheckLimit(n) || isDragOnField) {
			panelS.BuildModeClose(true);
	 	}

		Singleton<Sounds>.use.So("PoisonPlace");
	}

	/// <summary>
	/// Spawns a mutant at the victim's position and rotation with index 108 in army 3.
	/// SetToZombie(2) switches its state, and it is flagged both isGens and isAlien. Unlike
	/// MutationToZombie, it plays no spawn effect and does not call CheckZombieSlot.
	/// </summary>
	public void MutationToGens(Transform victimT) {
		ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/Enemy")) as GameObject;
		charS = ns.GetComponent<Char>();
		charS.objNameID = "GensMutant";
		charS.Init(game, 108, 3, ns.GetInstanceID(), game.boomHeroesPool, game.objHeroesPool, 0, false);
		charS.skinT.position = victimT.position;
		charS.skinT.eulerAngles = victimT.eulerAngles;
		charS.SetToZombie(2);
		charS.isGens = true;
		charS.isAlien = true;

		game.arrChars.Add(charS);
	 	game.arrArmy3.Add(charS);
		game.nOfArmy3 = game.arrArmy3.Count;
	 	game.charsOf = game.arrChars.Count;

		Singleton<Sounds>.use.TimeSound("zombieNew");
	}

	/// <summary>
	/// Spawns an "Enemy1" character with index 101 in army 3 at the transform's position and
	/// rotation. SetToCalls switches its state, and it plays no sound.
	/// </summary>
	public void CallsChar(Transform portalT) {
		ns = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/Enemy")) as GameObject;
		charS = ns.GetComponent<Char>();
		charS.objNameID = "Enemy1";
		charS.Init(game, 101, 3, ns.GetInstanceID(), game.boomHeroesPool, game.objHeroesPool, 0, false);
		charS.skinT.position = portalT.position;
		charS.skinT.eulerAngles = portalT.eulerAngles;
		charS.SetToCalls();
		charS.isAlien = true;

		game.arrChars.Add(charS);
	 	game.arrArmy3.Add(charS);
		game.nOfArmy3 = game.arrArmy3.Count;
	 	game.charsOf = game.arrChars.Count;
	}
		
	/// <summary>
	/// With n true the object keeps its current parent, as characters do under army3. With false it
	/// moves under levelBuild, and SetParent's default keeps its world position. The outline is
	/// appended to game.arrOutline, and RemoveOnePartPortal relies on that order.
	/// </summary>
	void ActivateOutline(bool n = false) {
	 	outlineChoseChar = ns.GetComponent<OutlineObj>();
		outlineChoseChar.Init(ns.GetComponent<BuildUnit>(), ns.GetInstanceID());
	 	outlineChoseChar.SetMode(true);
		game.arrOutline.Add(outlineChoseChar);
		ns.GetComponent<BuildUnit>().BuildBlock(true);
		ns.GetComponent<BuildUnit>().SetOutline(false);
		if (!n) ns.transform.SetParent(game.levelBuild);

		lastCreatedObj = ns;
	}

	/// <summary>
	/// Removes the newest portal entrance: it calls Free, schedules the GameObject for Destroy, and
	/// drops the last entries of arrPortal and arrOutline. This works only if that outline was the
	/// portal's, meaning nothing else was outlined in between. An empty list throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public void RemoveOnePartPortal() {
		game.arrPortal[game.arrPortal.Count-1].Free();
		Destroy(game.arrPortal[game.arrPortal.Count-1].gameObject);
		game.arrPortal.RemoveAt(game.arrPortal.Count-1);
		game.arrOutline.RemoveAt(game.arrOutline.Count-1);
	}

	/// <summary>
	/// Treats each footprint as a square on the x/z plane and ignores height. Two footprints
	/// collide only when both axis gaps are strictly below the summed half-extents, so exactly
	/// touching edges are allowed.
	/// </summary>
	public bool PlaceIsFree(Vector3 p, string keyUnit) {
		if (keyUnit == "Ufo" || keyUnit == "AirStrike") return true;

		// Static blockers carry their own per-axis half-extents, distX and distZ, and the
		// candidate's size is added to each.
		float dist = unitsSize[keyUnit];
		int iC = game.blockObjs.Count;
		for (i2=0; i2<iC; i2++) {
			BlockObj s = game.blockObjs[i2];
			if (Mathf.Abs(p.x - s.pos.x) < s.distX+dist && Mathf.Abs(p.z - s.pos.z) < s.distZ+dist) {
				return false;
			}
		}
		
		// Every character is measured with the "Enemy1" size, whatever its type. For a Tesla, dist
		// is 1 + 1.5 = 2.5: a character 2.4 away on x and 0.5 on z blocks the spot, while one
		// exactly 2.5 away on x does not.
		dist = unitsSize["Enemy1"] + unitsSize[keyUnit];
		// Bounded by charsOf, which each character-adding method here sets to arrChars.Count right
		// after adding.
		for (i2 = 0; i2 < game.charsOf; i2++) {
			if (Mathf.Abs(p.x - game.arrChars[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrChars[i2].pos.z) < dist) {
				return false;
			}
		}
		
		// Each location checks only its own object lists, matching the keys SetSizeUnits added for
		// that location.
		if (Main.location == 1) {
			// Example: a Turret1 (1.5) near a mine (0.8) gives dist 2.3, so a mine 2.0 away on x
			// and level on z blocks it.
			dist = unitsSize["Mine"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrMine.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrMine[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrMine[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Turret1"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrTurret1.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrTurret1[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrTurret1[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Portal"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrPortal.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrPortal[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrPortal[i2].pos.z) < dist) {
					return false;
				}
				// The exit position is tested separately, so both ends of a portal reserve space.
				if (Mathf.Abs(p.x - game.arrPortal[i2].exitPos.x) < dist && Mathf.Abs(p.z - game.arrPortal[i2].exitPos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["ZombieTurret"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrZombieTurret.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrZombieTurret[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrZombieTurret[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Tesla"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrTesla.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrTesla[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrTesla[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Hypno"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrHypno.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrHypno[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrHypno[i2].pos.z) < dist) {
					return false;
				}
			}
		}
		
		if (Main.location == 2) {
			dist = unitsSize["Poison"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrPoison.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrPoison[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrPoison[i2].pos.z) < dist) {
					return false;
				}
			}
			
			dist = unitsSize["HealArea"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrHealArea.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrHealArea[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrHealArea[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["SlowArea"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrSlowArea.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrSlowArea[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrSlowArea[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Bomb"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrBomb.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrBomb[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrBomb[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Turret2"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrTurret2.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrTurret2[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrTurret2[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Kamikaze"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrKamikaze.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrKamikaze[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrKamikaze[i2].pos.z) < dist) {
					return false;
				}
			}
		}
		
		if (Main.location == 3) {
			dist = unitsSize["Worm"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrWorm.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrWorm[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrWorm[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Dummy"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrDummy.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrDummy[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrDummy[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Firegun"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrFiregun.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrFiregun[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrFiregun[i2].pos.z) < dist) {
					return false;
				}
			}
			
			
			dist = unitsSize["CrazyZone"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrCrazyZone.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrCrazyZone[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrCrazyZone[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Mortar"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrMortar.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrMortar[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrMortar[i2].pos.z) < dist) {
					return false;
				}
			}

			dist = unitsSize["Gens"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrGens.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrGens[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrGens[i2].pos.z) < dist) {
					return false;
				}
			}
			
			dist = unitsSize["Calls"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrCalls.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrCalls[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrCalls[i2].pos.z) < dist) {
					return false;
				}
			}
			
			dist = unitsSize["Reborn"] + unitsSize[keyUnit];
			for (i2 = 0; i2 < game.arrReborn.Count; i2++) {
				if (Mathf.Abs(p.x - game.arrReborn[i2].pos.x) < dist && Mathf.Abs(p.z - game.arrReborn[i2].pos.z) < dist) {
					return false;
				}
			}
		}
		
		return true;
	}

	/// <summary>
	/// Registers the sandbox keys "Unit"+i with size 1 for i from sandboxBorder1 up to but not
	/// including sandboxBorder2. Borders 0 and 3 give Unit0, Unit1 and Unit2, and an empty range
	/// adds none. Then only the current location's keys are added.
	/// </summary>
	void SetSizeUnits() {
		for (i = game.sandboxBorder1; i < game.sandboxBorder2; i++) {
			unitsSize.Add("Unit"+i, 1);
		}

		unitsSize.Add("Enemy1", 1.0f);
		if (Main.location == 1) {
			unitsSize.Add("Enemy2", 1.0f);
			unitsSize.Add("Tesla", 1.5f);
			unitsSize.Add("Hypno", 1.5f);
	        unitsSize.Add("Zombie", 1.0f);
	        unitsSize.Add("ZombieTurret", 2);
			unitsSize.Add("Ufo", 1.5f);
			unitsSize.Add("Mine", 0.8f);
			unitsSize.Add("Turret1", 1.5f);
			unitsSize.Add("Portal", 1.5f);
		}
		if (Main.location == 2) {
			unitsSize.Add("Enemy3", 1.0f);
			unitsSize.Add("Enemy4", 1.0f);
			unitsSize.Add("Enemy5", 1.0f);
	        unitsSize.Add("Poison", 1.8f);
	        unitsSize.Add("Bomb", 1);
	        unitsSize.Add("HealArea", 1.5f);
	        unitsSize.Add("SlowArea", 1.5f);
	        unitsSize.Add("AirStrike", 1.0f);
	        unitsSize.Add("Kamikaze", 1.0f);
			unitsSize.Add("Turret2", 1.5f);
		}
		if (Main.location == 3) {
			unitsSize.Add("Enemy6", 1.0f);
			unitsSize.Add("Enemy7", 1.0f);
			unitsSize.Add("Enemy8", 1.0f);
			unitsSize.Add("GensMutant", 1.0f);
	        unitsSize.Add("Worm", 1.8f);
	        unitsSize.Add("Dummy", 1.1f);
	        unitsSize.Add("Firegun", 1.5f);
	        unitsSize.Add("CrazyZone", 1.5f);
	        unitsSize.Add("Mortar", 1.2f);
	        unitsSize.Add("Calls", 1.0f);
	        unitsSize.Add("Gens", 1.5f);
	        unitsSize.Add("Reborn", 1.5f);
		}
	}
}
