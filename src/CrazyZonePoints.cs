/*
 * Registers itself as the game's crazyPoints on Start, then copies the world positions of its
 * marker transforms into points in the same order.
 */
using UnityEngine;

public class CrazyZonePoints : MonoBehaviour 
{
	public Transform[] pointsT;
	[HideInInspector]public Vector3[] points;
	
	void Start()
	{
		Main.game.crazyPoints=this;
		
		points=new Vector3[pointsT.Length];
		
		for(int i=0;i<pointsT.Length;i++)
		{
			points[i]=pointsT[i].position;
		}
		
	}
}
