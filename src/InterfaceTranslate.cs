/// <summary>
/// Main texts of one language, read by TorvotoTranslate.gMain: GetText fills the string that
/// GetReturnString returns.
/// </summary>
public interface InterfaceTranslate
{
	void GetText (int id);
	string GetReturnString { get; }
}
