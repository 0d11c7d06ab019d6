using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Field camera: a left drag pans it within the borders, a right drag turns it, the wheel zooms
/// within field-of-view 20 to 60. Only while isActive; releasing a button ends its drag anyway.
/// </summary>
public class CameraMove : Singleton<CameraMove>
{
	public Camera cam;
	public Transform skinT;
	[HideInInspector]
	public bool isActive;

	Gameplay game;
	EventSystem eventS;
	Ray ray;
	RaycastHit hit;
	Vector2 borderScrollMax, borderScrollMin, offset;
	Vector3 startP;
	bool drag, drag2;
	float startMouseX, startYaw;
	const float minZoom = 20f;
	const float maxZoom = 60f;

	public void Init (Gameplay g, EventSystem e)
	{
		SetUse (this);
		game = g;
		eventS = e;
		isActive = true;
		// Indie, so that it outlives the build/battle switches and a paused battle.
		Singleton<ManagerFunctions>.use.addIndieFunction (new ManagerFunctions.myMethod (MoveCam));
	}

	public void SetBorders (Vector2 bMax, Vector2 bMin)
	{
		borderScrollMax = bMax;
		borderScrollMin = bMin;
		CheckBorders ();
	}

	void MoveCam ()
	{
		if (Input.GetMouseButtonUp (0)) BreakDrag ();
		if (Input.GetMouseButtonUp (1)) BreakDrag2 ();
		if (!isActive) return;

		if (Input.GetMouseButtonDown (0) && !game.panelS.isBuild && !eventS.IsPointerOverGameObject ()) {
			ray = cam.ScreenPointToRay (Input.mousePosition);
			// A press on a placed object selects or drags that object instead.
			if (!Physics.Raycast (ray, out hit) || !hit.transform.gameObject.CompareTag ("BuildObj")) {
				drag = true;
				startP = Input.mousePosition;
				offset = new Vector2 (skinT.position.x, skinT.position.z);
			}
		}
		if (Input.GetMouseButtonDown (1) && !eventS.IsPointerOverGameObject ()) {
			drag2 = true;
			startMouseX = Input.mousePosition.x;
			startYaw = skinT.eulerAngles.y;
		}

		if (drag2) {
			// 0.2 degrees of yaw per pixel.
			skinT.eulerAngles = new Vector3 (skinT.eulerAngles.x, startYaw + (Input.mousePosition.x - startMouseX) * 0.2f, skinT.eulerAngles.z);
		}
		if (drag) {
			// 0.1 world units per pixel from the press point, turned by the camera's yaw so that the
			// camera moves the way the mouse does on screen.
			float x = (Input.mousePosition.x - startP.x) * 0.1f;
			float y = (Input.mousePosition.y - startP.y) * 0.1f;
			float a = skinT.eulerAngles.y * Mathf.Deg2Rad;
			skinT.position = new Vector3 (offset.x + x * Mathf.Cos (a) + y * Mathf.Sin (a), skinT.position.y, offset.y - x * Mathf.Sin (a) + y * Mathf.Cos (a));
			CheckBorders ();
		} else {
			// One degree of field of view per frame of wheel motion.
			if (Input.GetAxis ("Mouse ScrollWheel") > 0f && cam.fieldOfView > minZoom) cam.fieldOfView--;
			if (Input.GetAxis ("Mouse ScrollWheel") < 0f && cam.fieldOfView < maxZoom) cam.fieldOfView++;
		}
	}

	public void BreakDrag ()
	{
		drag = false;
	}

	public void BreakDrag2 ()
	{
		drag2 = false;
	}

	void CheckBorders ()
	{
		Vector3 p = skinT.position;
		if (p.x > borderScrollMax.x) p.x = borderScrollMax.x;
		else if (p.x < borderScrollMin.x) p.x = borderScrollMin.x;
		if (p.z > borderScrollMax.y) p.z = borderScrollMax.y;
		else if (p.z < borderScrollMin.y) p.z = borderScrollMin.y;
		skinT.position = p;
	}
}
