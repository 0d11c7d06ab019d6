using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sound effects by key, loaded from Resources/Sounds. One-shots play on the child source; units
/// register their own sources so that all of them can be stopped.
/// </summary>
public class Sounds : Singleton<Sounds>
{
	[HideInInspector]
	public float currentVolume = 1f;

	AudioSource so;
	GameObject ns;
	List<AudioSource> audioObjs = new List<AudioSource> ();
	Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip> ();
	Dictionary<string, float> lastTime = new Dictionary<string, float> ();

	public void Init ()
	{
		SetUse (this);
		gameObject.name = "[SOUNDS]";

		ns = new GameObject ();
		ns.name = "[SO]";
		ns.transform.SetParent (gameObject.transform, false);
		so = ns.AddComponent<AudioSource> ();
		so.volume = currentVolume;
	}

	public AudioClip GetSound (string n)
	{
		if (!clips.ContainsKey (n)) clips [n] = Resources.Load<AudioClip> ("Sounds/" + n);
		return clips [n];
	}

	public void So (string n)
	{
		So2 (n, 1f);
	}

	public void So2 (string n, float v)
	{
		so.PlayOneShot (GetSound (n), v);
	}

	/// <summary>
	/// Plays the key at most once per 0.2 seconds, for sounds raised in loops.
	/// </summary>
	public void TimeSound (string n)
	{
		if (CanTimeSound (n)) So (n);
	}

	public bool CanTimeSound (string n)
	{
		return CanPlay (n, 0.2f);
	}

	public bool CanTimeSoundFast (string n)
	{
		return CanPlay (n, 0.05f);
	}

	bool CanPlay (string n, float t)
	{
		if (lastTime.ContainsKey (n) && Time.time - lastTime [n] < t) return false;
		lastTime [n] = Time.time;
		return true;
	}

	public void AddAudioObj (AudioSource s)
	{
		audioObjs.Add (s);
	}

	public void RemoveAudioObj (AudioSource s)
	{
		audioObjs.Remove (s);
	}

	public void RemoveAllAudio ()
	{
		audioObjs.Clear ();
	}

	public void StopAllSounds ()
	{
		foreach (AudioSource s in audioObjs) s.Stop ();
		so.Stop ();
	}

	public void StopS ()
	{
		so.Stop ();
	}
}
