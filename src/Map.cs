/*
 * Drives the level map scene. At start it sizes the screen corners and builds the pause tab, the
 * ship arrival and the boss, then restores the saved camera position and zoom. Its per-frame
 * handlers run through ManagerFunctions. A left-button drag pans the camera in the X–Z plane, and
 * the wheel moves the field of view between 20 and 40; a narrower view widens the pan range. The
 * isTab flag is shared with MapTab, credits and pause, and while it is set, panning, zooming and
 * level picks are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Map : MonoBehaviour, InterfacePause
{
    public Camera cam;
    public MapTab mapTab;

    /// <summary>
    /// Sets how far each degree of field of view below the maximum widens the pan borders. At
    /// fieldOfView 30 the borders grow by 0.11 × 10 = 1.1 on each side.
    /// </summary>
    float zoomFieldK = .11f;

    Ray ray;
    public EventSystem eventS;
    RaycastHit hit;

    public bool isTab;
    public Transform canvasT;

    public GameObject creditsTab;
    public ShipMap shipS;
    public Boss bossS;

    public GameObject mainBT;

    PauseTab pauseS;

    public Transform mapT;
    /// <summary>
    /// Pan limits at the widest field of view. UpdateZoom derives borderScrollMin and
    /// borderScrollMax from these values.
    /// </summary>
    Vector2 defaultBorderScrollMax;
    Vector2 defaultBorderScrollMin;
    Vector2 borderScrollMax;
    Vector2 borderScrollMin;
    /// <summary>
    /// Camera X and Z when the drag began; drag deltas are added to this offset.
    /// </summary>
    Vector2 offset;
    bool drag;
    /// <summary>
    /// Mouse screen position at the moment the drag started.
    /// </summary>
    float freeMoveX;
    float freeMoveY;
    float posToX;
    float posToY;
    const float minZoom = 20f;
    const float maxZoom = 40f;

    /// <summary>
    /// Holds "pause" while the pause menu is open and is empty otherwise. This lets BTsetting close
    /// the pause menu even though isTab is set.
    /// </summary>
    string typeOpened = "";

    void Awake()
    {
        if (!Main.managerDone)
        {
            ScriptableObject.CreateInstance<InitiatorGame>().Init();
        }
        // Creating the managers in Awake puts them in place before Start uses the Saves and
        // ManagerFunctions singletons.
        Resources.UnloadUnusedAssets();
    }
    private void Start()
    {
        Time.timeScale = 1;
        // Half the canvas size gives corner coordinates relative to the canvas centre; a 1920×1080
        // canvas yields rCornerX 960 and downCornerY -540. Boss.Init reads rCornerX, so this must
        // run before bossS.Init.
        Main.rCornerX = canvasT.gameObject.GetComponent<RectTransform>().sizeDelta.x / 2f;
        Main.lCornerX = -1 * (canvasT.gameObject.GetComponent<RectTransform>().sizeDelta.x / 2f);
        Main.downCornerY = -1 * (canvasT.gameObject.GetComponent<RectTransform>().sizeDelta.y / 2);
        Main.upCornerY = canvasT.gameObject.GetComponent<RectTransform>().sizeDelta.y / 2f;

        GameObject ns = Instantiate(UnityEngine.Resources.Load("Prefabs/UI/PauseTab"), canvasT) as GameObject;
        pauseS = ns.GetComponent<PauseTab>();
        pauseS.Init(this.gameObject.GetComponent<InterfacePause>(), this.gameObject.GetComponent<ResolutionManager>(), false);

        // When Main.shipFly is false, the ships drop in and ShipMap later spawns the boss and
        // registers the handlers. Otherwise the ships are placed at rest at once.
        shipS.SetGo(!Main.shipFly, this);
        if (!Main.shipFly)
        {
            Main.shipFly = true;
        }
        bossS.Init(this);

        // The boss starts hidden, and Spawn reactivates it.
        bossS.HideBoss();
        shipS.bossS = bossS;
        // The borders must exist before the saved position is loaded, because UpdateZoom clamps
        // the camera against them.
        defaultBorderScrollMax = new Vector2(3.8f, 10.58f);
        borderScrollMax = defaultBorderScrollMax;
        defaultBorderScrollMin = new Vector2(-1.9f, 5.2f);
        borderScrollMin = defaultBorderScrollMin;

        creditsTab.GetComponent<CreditsTab>().mapS = this;
        creditsTab.GetComponent<CreditsTab>().versionText.text = "version "+Application.version;
        creditsTab.SetActive(false);

        mapTab.Init(this);

        // mapT is reassigned to the camera's transform, so panning moves the camera rather than
        // the map.
        mapT = cam.gameObject.transform;
        mapT.position = new Vector3(Singleton<Saves>.use.saveF("mapPosX"), mapT.position.y, Singleton<Saves>.use.saveF("mapPosY"));
        cam.fieldOfView = Singleton<Saves>.use.saveF("mapZoom");

        UpdateZoom();
        // With tutoMap at 2, the handlers are registered and the boss spawned straight away.
        // Otherwise the camera is reset to a fixed view at the widest zoom, that view is saved,
        // and the main button is hidden.
        if (Singleton<Saves>.use.save("tutoMap") == 2)
        {
            InitFunctions();
            bossS.Spawn();
        }
        else
        {
            
            mapT.position = new Vector3(2.24f, mapT.position.y, 7);
            // A field of view of 40 adds no border margin, so UpdateZoom resets the borders to
            // their defaults; the fixed point (2.24, 7) lies inside them.
            cam.fieldOfView = maxZoom;
            UpdateZoom();
            Singleton<Saves>.use.keepF("mapPosX", mapT.position.x);
            Singleton<Saves>.use.keepF("mapPosY", mapT.position.z);
            Singleton<Saves>.use.keepF("mapZoom", cam.fieldOfView);
            mainBT.SetActive(false);
            Singleton<Saves>.use.keep("wikiWeapon1", 1);
        }
   
        Singleton<ManagerFunctions>.use.isPause = false;
        Singleton<Music>.use.MusicStart("musicMenu");
        this.gameObject.GetComponent<ChangeFont>().Init();
        Singleton<LoaderBg>.use.HideLoader();
    }

    public void InitFunctions()
    {
        Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(MouseDown));
        Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(MoveMap));
        Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(UpdateUIbuttons));
    }
    void MoveMap()
    {
        // Releasing the button ends any drag first, even while a tab is open, so the final
        // position is saved.
        if (Input.GetMouseButtonUp(0))
        {
            BreakDrag();
            return;
        }
        if (!isTab)
        {
            // A drag starts only on a press that is not over UI, and only if the ray hits nothing
            // or hits something not tagged BuildObj. Presses on level markers are left to
            // MouseDown.
            if (Input.GetMouseButtonDown(0) && !eventS.IsPointerOverGameObject())
            {
                ray = cam.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (!hit.transform.gameObject.CompareTag("BuildObj"))
                    {
                        SetDrag();
                    }
                }
                else
                {
                    SetDrag();
                }
            }

            if (drag)
            {
                // Takes the mouse movement since the drag began in pixels, rounds it up and scales
                // it by 0.01. Moving 150 pixels right shifts the camera 1.5 units along X from the
                // start offset.
                posToX = Mathf.CeilToInt(Input.mousePosition.x - freeMoveX);
                posToY = Mathf.CeilToInt(Input.mousePosition.y - freeMoveY);
                float k = 0.01f;
                posToX = posToX*k;
                posToY = posToY * k;

                mapT.position = new Vector3(offset.x+ posToX, mapT.position.y, offset.y + posToY);

                CheckBorders();
            }
            else
            {
                // Scrolling up narrows the field of view by one degree and scrolling down widens
                // it, stepping only while above 20 or below 40. Zoom never changes during a drag.
                if (Input.GetAxis("Mouse ScrollWheel") > 0f)
                {
                    if (cam.fieldOfView > minZoom)
                    {
                        cam.fieldOfView--;
                        UpdateZoom();
                    }
                }
                if (Input.GetAxis("Mouse ScrollWheel") < 0f)
                {
                    if (cam.fieldOfView < maxZoom)
                    {
                        cam.fieldOfView++;
                        UpdateZoom();
                    }
                }
            }
        }
    }
    void MouseDown()
    {
        if (!isTab)
        {
            if (!eventS.IsPointerOverGameObject())
            {
                ray = cam.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    // A left press on a BuildObj marker sets isTab and opens MapTab for that
                    // marker's level number. The hit object must carry a MapLevel component.
                    if ((hit.transform.gameObject.CompareTag("BuildObj")) && (Input.GetMouseButtonDown(0)))
                    {
                        isTab = true;
                        mapTab.SetLocation(hit.transform.gameObject.GetComponent<MapLevel>().loc);
                    }
                }
            }
        }
    }
    void UpdateUIbuttons()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles the pause menu without the click sound.
            BTsetting(false);
        }
    }
    public void BTsetting(bool n)
    {
        // The pause menu opens only when no tab is open and closes only if it is the tab that was
        // opened; otherwise the call does nothing.
        if ((!isTab) || (typeOpened == "pause") )
        {
            if (n)
            {
                Singleton<Sounds>.use.So("click");
            }

            isTab = (!isTab);
            pauseS.OpenPauseMenu(isTab);
            if (isTab)
            {
                typeOpened = "pause";
            }else
            {
                typeOpened = "";
            }
        }
    }
    public void BTcreators()
    {
        // Flips isTab together with the credits panel, so the map ignores input while the credits
        // show.
        creditsTab.SetActive(!creditsTab.activeSelf);
        isTab = !isTab;
    }
    
    void SetDrag()
    {
        // Ending any current drag first saves the position before the new start values replace it.
        BreakDrag();
        drag = true;
        freeMoveX = Input.mousePosition.x;
        freeMoveY = Input.mousePosition.y;
        offset = new Vector2(mapT.position.x, mapT.position.z);
    }
    void BreakDrag()
    {
        if (drag)
        {
            drag = false;
            Singleton<Saves>.use.keepF("mapPosX", mapT.position.x);
            Singleton<Saves>.use.keepF("mapPosY",mapT.position.z);
        }
    }
    void CheckBorders()
    {
        // X and Z are clamped separately. Z is compared with the y component of the border
        // vectors, which holds map depth.
        if(mapT.position.x > borderScrollMax.x)
        {
            mapT.position = new Vector3(borderScrollMax.x, mapT.position.y, mapT.position.z);
        }else if (mapT.position.x < borderScrollMin.x)
        {
            mapT.position = new Vector3(borderScrollMin.x, mapT.position.y, mapT.position.z);
        }

        if (mapT.position.z > borderScrollMax.y)
        {
            mapT.position = new Vector3(mapT.position.x, mapT.position.y, borderScrollMax.y);
        }
        else if (mapT.position.z < borderScrollMin.y)
        {
            mapT.position = new Vector3(mapT.position.x, mapT.position.y, borderScrollMin.y);
        }
    }
    void UpdateZoom()
    {
        // Each degree below 40 widens the pan area by 0.11 on every side. At fieldOfView 20 the X
        // range becomes -1.9 − 2.2 = -4.1 to 3.8 + 2.2 = 6.0.
        borderScrollMin.x = defaultBorderScrollMin.x - (zoomFieldK * (maxZoom - cam.fieldOfView));
        borderScrollMin.y = defaultBorderScrollMin.y - (zoomFieldK * (maxZoom - cam.fieldOfView));

        borderScrollMax.x = defaultBorderScrollMax.x + (zoomFieldK * (maxZoom - cam.fieldOfView));
        borderScrollMax.y = defaultBorderScrollMax.y + (zoomFieldK * (maxZoom - cam.fieldOfView));
        // Every zoom step is saved here. CheckBorders then pulls the camera back if the range
        // shrank.
        Singleton<Saves>.use.keepF("mapZoom", cam.fieldOfView);
        CheckBorders();
    }
}
