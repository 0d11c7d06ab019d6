/// <summary>
/// A placed field object that reacts to a click in build mode; ActionObj runs every frame while it
/// is selected.
/// </summary>
public interface InterfaceObj
{
	void SetActionOnClick ();
	void ActionObj ();
	void CloseActionAfterClick ();
}
