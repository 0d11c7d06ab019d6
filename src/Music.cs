using UnityEngine;

/// <summary>
/// Plays one music track at a time, loaded from Resources/Music by key.
/// </summary>
public class Music : Singleton<Music>
{
	AudioSource mu;
	GameObject ns;

	public void Init ()
	{
		SetUse (this);
		gameObject.name = "[MUSIC]";

		ns = new GameObject ();
		ns.name = "[MU]";
		ns.transform.SetParent (gameObject.transform, false);
		mu = ns.AddComponent<AudioSource> ();
	}

	public void MusicStart (string n)
	{
		mu.clip = Resources.Load<AudioClip> ("Music/" + n);
		mu.Play ();
	}
}
