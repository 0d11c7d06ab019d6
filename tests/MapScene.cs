/*
 * Builds the map scene in code: a root with Map, a 1920x1080 canvas, a camera, an event system,
 * the map tab, credits, three clickable levels, three ships and the boss, each linked into Map's
 * fields. It also registers the two prefabs the map instantiates. Node adds a component on a new
 * child, and Fill gives each still-empty public GameObject, Transform, text, image or animator
 * field a child of its own. Click, Pause, ClickLevel and Drag feed pointer and key input through
 * Engine and step frames.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The map scene's objects and the prefabs its code loads (PauseTab, MapLevelArt): only what the code looks up.
public class MapScene
{
	/// <summary>
	/// Handles to the parts the tests check or drive, set by Open as it links the same objects into
	/// Map.
	/// </summary>
	public Map map; public MapTab tab; public Camera cam; public Boss boss; public ShipMap ships; public CreditsTab credits;
	/// <summary>
	/// Index i holds the level whose loc is i + 1.
	/// </summary>
	public MapLevel[] levels = new MapLevel[3];

	public static MapScene Open()
	{
		// The prefabs are registered before any scene object exists, so they are in place whenever
		// the scene's code loads them.
		Prefabs();
		MapScene s = new MapScene();
		GameObject root = Obj(null, "Map");
		root.AddComponent<ResolutionManager>(); root.AddComponent<ChangeFont>();
		Map m = s.map = root.AddComponent<Map>();
		GameObject canvas = Obj(root.transform, "Canvas");
		canvas.AddComponent<Canvas>(); canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
		m.canvasT = canvas.transform;
		m.cam = s.cam = Node<Camera>(root.transform, "Camera");
		// The camera starts at (2.24, 6, 7) looking straight down; MapTest's drag and zoom
		// positions are figured from this start.
		s.cam.transform.position = new Vector3(2.24f, 6, 7); s.cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		m.eventS = Node<EventSystem>(root.transform, "EventSystem");
		m.mapTab = s.tab = Node<MapTab>(canvas.transform, "MapTab");
		s.credits = Node<CreditsTab>(canvas.transform, "Credits"); m.creditsTab = s.credits.gameObject;
		// One point per level, in level order; the BuildObj tag and box collider make each level a
		// click target.
		Vector3[] at = { new Vector3(2.6f, 0, 7.4f), new Vector3(1, 0, 8), new Vector3(-1, 0, 9) };
		for (int i = 0; i < 3; i++)
		{
			GameObject l = Obj(root.transform, "Level" + (i + 1));
			l.tag = "BuildObj"; l.transform.position = at[i]; l.AddComponent<BoxCollider>();
			s.levels[i] = l.AddComponent<MapLevel>(); s.levels[i].loc = i + 1;
		}
		m.shipS = s.ships = Node<ShipMap>(root.transform, "Ships");
		s.ships.ships = new MapShipUnit[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject u = Obj(s.ships.transform, "Ship" + i);
			u.transform.position = new Vector3(i, 0.5f, 6);
			s.ships.ships[i] = u.AddComponent<MapShipUnit>();
		}
		m.bossS = s.boss = Node<Boss>(root.transform, "Boss");
		s.boss.lev1 = s.levels[0].transform;
		// Fill runs on Map after its links are set by hand, so it only adds children for the
		// fields still empty.
		Fill(m);
		return s;
	}

	static void Prefabs()
	{
		// The pause prefab carries the wiki and settings panels as linked children, since the
		// tests open settings from it.
		PauseTab p = Node<PauseTab>(null, "PauseTab");
		p.wikiS = Node<WikiBase>(p.transform, "Wiki"); p.qTab = Node<QualitySettingsTab>(p.transform, "Settings");
		Engine.SetAsset("Prefabs/UI/PauseTab", p.gameObject);
		// The level marker carries a TextMeshPro child named nTx, which MapTest reads the level
		// number from by name.
		MapFlag a = Node<MapFlag>(null, "MapLevelArt");
		Node<TextMeshPro>(a.transform, "nTx");
		Engine.SetAsset("Prefabs/Map/MapLevelArt", a.gameObject);
	}

	static GameObject Obj(Transform parent, string name)
	{
		GameObject g = new GameObject { name = name };
		if (parent != null) g.transform.SetParent(parent, false);
		return g;
	}

	static T Node<T>(Transform parent, string name) where T : Component
	{
		// Filling right after AddComponent gives the new component its children before anything
		// reads its fields.
		T c = Obj(parent, name).AddComponent<T>();
		Fill(c);
		return c;
	}

	// Every unset object, text, image, transform or animator field gets a child of its own.
	static void Fill(Component c)
	{
		// Only public instance fields are considered; private fields, even serialized ones, are
		// left as they are.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// A field already set is kept. The cast makes Unity's null check apply, which also
			// counts a destroyed object as null.
			if (f.GetValue(c) as Object != null) continue;
			// A GameObject or Transform field gets a bare child named after the field. A text (any
			// TMP_Text kind), Image or Animator field gets a child with that component, added by
			// reflection since the type is known only at run time.
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Obj(c.transform, f.Name));
			else if (f.FieldType == typeof(Transform)) f.SetValue(c, Obj(c.transform, f.Name).transform);
			else if (typeof(TMP_Text).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(Image) || f.FieldType == typeof(Animator))
				f.SetValue(c, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(Obj(c.transform, f.Name), null));
		}
	}

	// A press and release of the left button on a world point, as the player clicks it on screen.
	public void Click(Vector3 world)
	{
		Engine.mousePosition = cam.WorldToScreenPoint(world);
		Engine.MouseDown(0); Engine.Frame();
		Engine.MouseUp(0); Engine.Frame();
	}

	// Escape on the map: the pause menu opens.
	public PauseTab Pause()
	{
		// The menu is found by the clone name under the canvas, so it must have been instantiated
		// there during the Escape frame.
		Engine.Frame();
		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();
		return map.canvasT.Find("PauseTab(Clone)").GetComponent<PauseTab>();
	}

	/// <summary>
	/// Aims at the collider's centre in world space, which is the position plus the centre offset
	/// while the level has no rotation or scale.
	/// </summary>
	public void ClickLevel(int n) => Click(levels[n - 1].transform.position + levels[n - 1].GetComponent<BoxCollider>().center);

	public void Drag(float dx, float dy)
	{
		// The pointer starts at the middle of a 1920x1080 screen and moves by (dx, dy) pixels in
		// one frame before release: Drag(100, 50) goes from (960, 540) to (1060, 590).
		Engine.mousePosition = new Vector3(960, 540, 0);
		Engine.MouseDown(0); Engine.Frame();
		Engine.mousePosition = new Vector3(960 + dx, 540 + dy, 0); Engine.Frame();
		Engine.MouseUp(0); Engine.Frame();
	}
}
