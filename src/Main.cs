using UnityEngine;

/// <summary>
/// Global state shared by every scene.
/// </summary>
public static class Main
{
	public static bool managerDone;
	public static bool SandBoxMode;
	public static bool shipFly;

	// The map sets these before the game scene; 1 lets a scene started directly play location 1.
	public static int location = 1;
	public static int locationArmy = 1;
	public static int locationLight;

	// "En", "Ru", "ChS" or "ChT", set by TorvotoTranslate.LoadLanguage.
	public static string typeLanguage;
	public static string mainSavePath = "/playerData.deq";

	// Canvas half-extents, measured from its centre.
	public static float lCornerX, rCornerX, downCornerY, upCornerY;

	public static Gameplay game;

	public static bool HasComponent<T> (GameObject obj) where T : Component
	{
		return obj.GetComponent<T> () != null;
	}
}
