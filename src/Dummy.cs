/*
 * A training dummy with a Char component of 10000 hit points, so it can be targeted like a
 * character. During battle it turns slowly. Once its Char dies it swaps its stand model and hides
 * the character, and BreakToBack brings it back. arrChars is a queue of characters: IsDeads prunes
 * dead entries, IsClear checks membership by objInstance, and AddChar marks the queue full at ten.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dummy : BuildUnit, InterfaceObj //чучело
{
	public GameObject charObj;
	public SkinnedMeshRenderer meshR;
	public GameObject rangeZone;
	GameObject weapon;
	int i;
	Animator an;
	public Char charS;
	public bool fullQueue;
	public Vector3 posDummy;
	public GameObject dummyStand1;
	public GameObject dummyStand2;
	public List<Char> arrChars=new List<Char>();
	//
	public void Init(int n)
	{
		typeBuild = n; //цифра
		
		life = true;
		
		SetObj ("Dummy");
		
		//pos
		posDummy=gameObject.transform.position;
		
		//char
		weapon=Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/Weapons/weapon102")) as GameObject;
		// The weapon is parented with worldPositionStays set to false, so it takes the hand
		// transform's local frame. It then takes the dummy mesh's material.
		weapon.transform.SetParent(charObj.GetComponent<CharSkin>().weaponT, false);
		weapon.GetComponent<MeshRenderer>().material=meshR.material;
		
		an=charObj.GetComponent<Animator>();
		
		an.Play("RifleIdle");
		
		//add char
		charS=gameObject.GetComponent<Char>();
		
		charS.hp2=10000;
		// Setting hp1 to hp2 gives a dummy at full health. BreakToBack does the same to heal it
		// between battles.
		charS.hp1=charS.hp2;
		charS.skinT=gameObject.transform;
		charS.shotMode=true;
		charS.isDummy=true;
		charS.life=true;
		
		ModeStand(true);
		
		rangeZone.transform.localScale=new Vector3(20, 20, 1);
		
		rangeZone.SetActive (false);
	}
	
	public void StartBattle ()
	{
		an.Play("DummyRifle");
		Singleton<ManagerFunctions>.use.addFunction (GameActions);
	}
	
	public void BreakToBack()
	{
		an.Play("RifleIdle");
		life=true;
		fullQueue=false;
		
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
		
		arrChars.Clear();
		
		charObj.SetActive(true);
		charS.life=true;
		charS.hp1=charS.hp2;
		ModeStand(true);
	}
	
	void GameActions()
	{
		charObj.transform.Rotate(10*Vector3.up*Time.deltaTime);
		
		//dead
		if(charS.life==false) 
		{
			ModeStand(false);
			charObj.SetActive(false);
			Singleton<ManagerFunctions>.use.removeFunction (GameActions);
		}
	}
	
	public void IsDeads()
	{
		i=0;
		while(i<arrChars.Count)
		{
			if(arrChars[i].life==false)
			{
				arrChars.RemoveAt(i);
				// Stepping back one keeps the index on the element that shifted into the removed
				// slot.
				i--;
				fullQueue=false;
			}
			i++;
		}
	}
	
	public bool IsClear(int n)
	{
		foreach(Char cEl in arrChars) 
		{
			if(cEl.objInstance==n) return false;
		}
		
		return true;
	}
	
	public void AddChar(Char c)
	{
		arrChars.Add(c);
		
		// The queue counts as full at ten or more characters. IsDeads clears the flag whenever it
		// removes an entry.
		if(arrChars.Count>9) fullQueue=true;
	}
	
	void ModeStand(bool n)
	{
		dummyStand1.SetActive(n);
		dummyStand2.SetActive(!n);
	}
	
	public void Free()
	{
		Singleton<Sounds>.use.RemoveAudioObj (so);
		Singleton<ManagerFunctions>.use.removeFunction (GameActions);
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
