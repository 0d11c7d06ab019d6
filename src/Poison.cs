/*
 * A poison unit that plays its sound when ToPoison is called, if the Sounds singleton's timing
 * check allows it. Otherwise it only resets and toggles its range indicator.
 */
using UnityEngine;

public class Poison : BuildUnit, InterfaceObj //отравляет
{
	public GameObject rangeZone;
	//
	public void Init(int n)
	{
		typeBuild = n; //цифра
		
		life = true;
		
		SetObj ("Poison");
		SetSound ("toPoison");
		
		// The range indicator is scaled to 14 units across.
		rangeZone.transform.localScale=new Vector3(14, 14, 1);
		rangeZone.SetActive (false);
	}
	
	public void ToPoison()
	{
		if(Singleton<Sounds>.use.CanTimeSound("toPoison")) so.Play();
	}
	
	public void BreakToBack()
	{
		gameObject.SetActive(true);
		
		life = true;
	}
	
	public void Free()
	{
		Singleton<Sounds>.use.RemoveAudioObj (so);
	}
	
	//меню обьекта
	public void SetActionOnClick()
	{
		rangeZone.SetActive(true);
		SetOutline(false);
	}
	public void ActionObj()
	{
	}
	public void CloseActionAfterClick()
	{
		rangeZone.SetActive(false);
		SetOutline(true);
	}
}
