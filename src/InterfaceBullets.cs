/// <summary>
/// A unit's pooled shot: BulletChar, Arrow or Grenade.
/// </summary>
public interface InterfaceBullets
{
}
