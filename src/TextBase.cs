/*
 * Subclasses store each lookup result in a protected field that callers read back through the
 * getter. GetNation passes gMain id 132 (134 at location 2) when n is 1, else 133; any other
 * location gives "error".
 */
using UnityEngine;

public class TextBase : MonoBehaviour
{
    protected string returnString;
    public string GetReturnString {get {return returnString;}}
}
public class TextBase2 : TextBase
{
    protected string GetNation(int n)
	{
		switch(Main.location)
		{
		  case 1:
		  if (n==1) {return Singleton<TorvotoTranslate>.use.gMain(132);}
		  return Singleton<TorvotoTranslate>.use.gMain(133);
		  case 2:
		  if (n==1) {return Singleton<TorvotoTranslate>.use.gMain(134);}
		  return Singleton<TorvotoTranslate>.use.gMain(133);
		  case 3:
		  if (n==1) {return Singleton<TorvotoTranslate>.use.gMain(132);}
		  return Singleton<TorvotoTranslate>.use.gMain(133);
		default:
		 return "error";
		}
	}
}
