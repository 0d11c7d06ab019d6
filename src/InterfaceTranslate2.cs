/// <summary>
/// Task captions of one language, read by TorvotoTranslate.gTask: GetText fills the string that
/// GetReturnString returns, with the count p inserted.
/// </summary>
public interface InterfaceTranslate2
{
	void GetText (int id, int p);
	string GetReturnString { get; }
}
