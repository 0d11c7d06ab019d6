using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Task type key of the tasks file to the id of its caption in the TextTask* tables.
/// </summary>
public class LinkTranslateTask : ScriptableObject
{
	Dictionary<string, int> ids = new Dictionary<string, int> ();

	public void Init ()
	{
		// The key at index i has caption id i + 1.
		string[] keys = {
			"Mine", "Side2", "Side3", "AlienKill", "Portal", "Kill", "AllDead", "Turret1", "Side1More", "Enemy1",
			"Enemy2", "Side2More", "KillCoast", "TimeStop", "TimeMore", "NotMeetTime", "KillPortal", "Enemy3", "Enemy5", "PortalMine",
			"PortalTurret", "NotMeet", "AlienTime", "Tesla", "Hypno", "HypnoKill", "Ufo", "PortalUfo", "Zombie", "Turret1KillZombie",
			"AlienKillZombie", "Side4", "UfoZombie", "PortalZombie", "HypnoZombie", "Side4More", "Side3More", "VikingKill", "KillZombie", "Poison",
			"Bomb", "HealArea", "Enemy4", "SlowArea", "Turret2", "Kamikaze", "AirStrike", "PoisonKill", "KamikazeTime", "KillNoArmy",
			"KamikazePoison", "Bomb30sec", "PoisonInfect"
		};
		for (int i = 0; i < keys.Length; i++) ids [keys [i]] = i + 1;
	}

	/// <summary>
	/// Side1 and ZombieEqually have no caption: they get 0, which the tables show as "NONE: p".
	/// </summary>
	public int GetTaskTranslateID (string type)
	{
		int n;
		ids.TryGetValue (type, out n);
		return n;
	}
}
