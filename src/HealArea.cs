/*
 * A heal-area unit whose only runtime behaviour here is spinning its box and circle models each
 * frame in Update. The rest resets it and toggles its range indicator.
 */
using UnityEngine;

public class HealArea : BuildUnit, InterfaceObj //здоровье
{
	public GameObject rangeZone;
	public Transform skinBox;
	public Transform skinCircle;
	//
	public void Init(int n)
	{
		typeBuild = n; //цифра
		
		life = true;
		
		SetObj ("HealArea");
		
		rangeZone.transform.localScale=new Vector3(24, 24, 1);
		rangeZone.SetActive (false);
	}
	
	public void BreakToBack()
	{
		gameObject.SetActive(true);
		
		life = true;
	}
	
	void Update () 
	{
		//rotatesActions
		float t = Time.deltaTime * 60;
		// deltaTime scaled by 60 gives 60 degrees per second for the box's main spin and for the
		// circle, and 30 for the box's tilt.
		skinBox.Rotate(Vector3.down*t);
		skinBox.Rotate((t * 0.5f) *Vector3.left);
		skinCircle.Rotate(Vector3.up*t);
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
