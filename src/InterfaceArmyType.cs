/// <summary>
/// A unit group of an army prefab: the unit type of all its units.
/// </summary>
public interface InterfaceArmyType
{
	int GetArmyType { get; }
}
