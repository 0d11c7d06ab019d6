/// <summary>
/// A unit's pooled shot: BulletChar, Arrow or Grenade.
/// </summary>
public interface InterfaceBullets
{
	// Ends the shot's flight and hides it.
	void BreakObj();
}
