/// <summary>
/// The scene panel that owns the pause menu; BTsetting toggles it, true also plays the click.
/// </summary>
public interface InterfacePause
{
	void BTsetting (bool n);
}
