/*
 * A generator that spawns a GensElement four units above its skin each time ToInfect is given a
 * character, and keeps each one in a list. FreeGens frees and destroys every element in the list
 * and then empties it. Both BreakToBack and Free run it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gens : BuildUnit, InterfaceObj //генераторы
{
	public GameObject rangeZone;
	Vector3 posSpawn;
	List<GensElement> gens=new List<GensElement>();
	//
	public void Init(int n)
	{
		typeBuild = n; //цифра
		
		life = true;
		
		SetObj ("Gens");
		
		posSpawn=skinT.position;
		// The spawn point is fixed during Init, so later moves of skinT do not change it.
		posSpawn.y+=4;
		
		rangeZone.transform.localScale=new Vector3(16, 16, 1);
		
		rangeZone.SetActive (false);
	}
	
	public void BreakToBack()
	{
		gameObject.SetActive(true);
		
		life = true;
		
		FreeGens();
	}
	
	public void Free()
	{
		FreeGens();
		
		Singleton<Sounds>.use.RemoveAudioObj (so);
	}
	
	void FreeGens()
	{
		foreach(GensElement g in gens) 
		{
			g.Free();
			Destroy(g.gameObject);
		}
		gens.Clear();
	}
	
	public void ToInfect(Char charE)
	{
		//gens
		GameObject genObj=Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/GensElement")) as GameObject;
		genObj.GetComponent<GensElement>().Init(posSpawn, charE);
		gens.Add(genObj.GetComponent<GensElement>());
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
