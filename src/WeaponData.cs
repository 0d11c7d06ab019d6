/// <summary>
/// Weapons and sandbox units of every location.
/// </summary>
public static class WeaponData
{
	// Sandbox units per location. They are numbered on across the locations, so location 2 has
	// Unit9 to Unit16.
	public static int[] unitsLocation = { 8, 8, 8 };
	// Army side of sandbox unit N, at index N (0 is unused).
	public static int[] unitsLocationSide = { 0, 1, 1, 1, 1, 2, 2, 2, 2, 1, 1, 1, 1, 2, 2, 2, 2, 1, 1, 1, 1, 2, 2, 2, 2 };
	// The ten weapons of each location in slot order: slot 1 is open from the start and every NEW
	// reward opens the next one.
	public static string[] weaponLocation1 = { "Mine", "Enemy1", "Enemy2", "Portal", "Turret1", "Tesla", "Hypno", "Ufo", "ZombieTurret", "Zombie" };
	public static string[] weaponLocation2 = { "Enemy3", "Poison", "Bomb", "HealArea", "Enemy4", "SlowArea", "Turret2", "Kamikaze", "AirStrike", "Enemy5" };
	public static string[] weaponLocation3 = { "Worm", "Enemy6", "Dummy", "Firegun", "CrazyZone", "Enemy7", "Mortar", "Gens", "Calls", "Reborn" };
}
