/// <summary>
/// Level decoration that moves only during a battle and stops while paused.
/// </summary>
public interface InterfaceDecor
{
	void SetMode (bool n);
	void SetPause (bool n);
}
