/*
 * A zone unit that plays its particles during battle, spins its upper part when RotateActions is
 * called, and plays its sound from ToMakeMeCrazy when the Sounds singleton's timing check allows
 * it.
 */
using UnityEngine;

public class CrazyZone : BuildUnit, InterfaceObj //зона безумия
{
	public ParticleSystem particles;
	public GameObject rangeZone;
	public Transform upObj;
	//
	public void Init(int n)
	{
		typeBuild = n; //цифра
		
		life = true;
		
		SetObj ("CrazyZone");
		SetSound ("toPoison");
		
		// The range indicator is scaled to 16 units across in both axes of its plane.
		rangeZone.transform.localScale=new Vector3(16, 16, 1);
		rangeZone.SetActive (false);
	}
	
	public void StartBattle ()
	{
		particles.Play();
	}
	
	public void BreakToBack()
	{
		particles.Stop();
		
		gameObject.SetActive(true);
		
		life = true;
	}
	
	public void Free()
	{
		Singleton<Sounds>.use.RemoveAudioObj (so);
	}
	
	public void ToMakeMeCrazy()
	{
		if(Singleton<Sounds>.use.CanTimeSound("toPoison")) so.Play();
	}
	
	public void RotateActions()
	{
		upObj.Rotate(Time.deltaTime*50*Vector3.up);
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
