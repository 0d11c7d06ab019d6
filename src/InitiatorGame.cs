using UnityEngine;

/// <summary>
/// Creates the shared managers once, on objects kept across scenes.
/// </summary>
public class InitiatorGame : ScriptableObject
{
	public void Init ()
	{
		// Order matters: Saves reads the cloud copy only while SteamF says Steam runs, and
		// TorvotoTranslate reads languageGame from Saves.
		Add<SteamF> ().Init ();
		Add<Saves> ().InitSave ();
		Add<SavesToSlot> ().InitSave ();
		Add<TorvotoTranslate> ().Init ();
		Add<ManagerFunctions> ().Init ();
		Add<Sounds> ().Init ();
		Add<Music> ().Init ();
		Add<LoaderBg> ().Init ();
		Add<PHManager> ().Init ();

		Main.managerDone = true;
	}

	T Add<T> () where T : Component
	{
		GameObject ns = new GameObject ();
		DontDestroyOnLoad (ns);
		return ns.AddComponent<T> ();
	}
}
