/*
 * A slowing unit that keeps a list of the characters it has slowed. CheckRemoveChars lifts the
 * slow on each listed character that is dead or more than 9 units from the unit, then drops it
 * from the list. IsClear tells whether a character with a given objInstance is already listed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlowArea : BuildUnit, InterfaceObj //замедление
{
	const float slowDistBreakConnect=9f;
	public GameObject rangeZone;
	int i;
	public List<Char> arrSlowChars=new List<Char>();
	//
	public void Init(int n)
	{
		typeBuild = n; //цифра
		
		life = true;
		
		SetObj ("SlowArea");
		
		rangeZone.transform.localScale=new Vector3(24, 24, 1);
		rangeZone.SetActive (false);
	}
	
	public void BreakToBack()
	{
		arrSlowChars.Clear();
		
		gameObject.SetActive(true);
		
		life = true;
	}
	
	public bool IsClear(int n)
	{
		foreach(Char cEl in arrSlowChars) 
		{
			if(cEl.objInstance==n) return false;
		}
		
		return true;
	}
	
	//Слоу -> проверка обьектов которые в возможно уже отделились
	public void CheckRemoveChars()
	{
		i = 0;
		while (i < arrSlowChars.Count) 
		{
			if (arrSlowChars[i].life == false || Vector3.Distance(arrSlowChars[i].skinT.position, pos) > slowDistBreakConnect)
			{
				arrSlowChars[i].SetSlow(false);
				arrSlowChars.RemoveAt(i);
				// Stepping back keeps the index on the element that shifted into the freed slot.
				i--;
			}
			i++;
		}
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
