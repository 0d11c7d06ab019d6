/// <summary>
/// Data of every unit kind: sandbox unit N (UnitN), alien 100+N (EnemyN, 108 the gens mutant),
/// 200 the zombie and 201 the kamikaze. Weapon and shield models are
/// 'Prefabs/ObjGame/Heroes/Weapons/weapon{id}' and 'Shields/shield{id}'.
/// </summary>
public static class CharData
{
	// hp, attack power, attack distance, speed, attack (0 melee, 1 gun, 2 bow, 3 grenade), weapon model, shield model
	static readonly float[][] kinds =
	{
		new float[] { 100, 20, 1.8f, 3.5f, 0, 1, 1 },	//0 sword and shield
		new float[] { 120, 30, 2.2f, 3f, 0, 1, 0 },	//1 axe
		new float[] { 70, 15, 20, 3.5f, 2, 1, 0 },	//2 bow
		new float[] { 80, 12, 16, 3.5f, 1, 1, 0 },	//3 gun
		new float[] { 80, 40, 14, 3.2f, 3, 0, 0 },	//4 grenades
		new float[] { 90, 25, 1.8f, 4f, 0, 0, 0 },	//5 alien claws
		new float[] { 90, 12, 16, 3.5f, 1, 1, 0 },	//6 alien gun
		new float[] { 70, 35, 30, 3f, 1, 1, 0 },	//7 alien sniper
		new float[] { 200, 40, 2.2f, 3f, 0, 0, 0 },	//8 big alien
		new float[] { 150, 30, 2f, 3.5f, 0, 0, 0 },	//9 gens mutant
		new float[] { 60, 15, 1.6f, 2.5f, 0, 0, 0 },	//10 zombie
		new float[] { 10, 0, 1.5f, 5f, 0, 0, 0 },	//11 kamikaze: the 10 it takes on reaching its target ends it
	};
	// kind of sandbox unit N (index N): each location has 4 kinds on side 1 and the same 4 on side 2
	static readonly int[] units = { 0, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 4, 3, 0, 1, 4, 3 };
	// kind of alien 101..108
	static readonly int[] aliens = { 5, 6, 5, 7, 8, 6, 8, 9 };

	public static float[] Get(int n)
	{
		if (n >= 200) return kinds[n - 190];
		if (n > 100) return kinds[aliens[n - 101]];
		return kinds[units[n]];
	}

	public static bool ExWeapon(int n)
	{
		return Get(n)[5] > 0;
	}

	public static bool ExShield(int n)
	{
		return Get(n)[6] > 0;
	}
}
