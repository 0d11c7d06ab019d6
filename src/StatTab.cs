using UnityEngine;
using TMPro;

/// <summary>
/// Unit counts of the armies during a battle; the zombie row shows only while there are zombies.
/// </summary>
public class StatTab : MonoBehaviour
{
	public TextMeshProUGUI army1Text, army2Text, army3Text, army4Text;
	public GameObject zombieObj;
	TextMeshProUGUI[] arrT;

	public void Init (Gameplay g)
	{
		arrT = new TextMeshProUGUI[] { army1Text, army2Text, army3Text, army4Text };
		for (int i = 0; i < arrT.Length; i++) SetData (i, 0);
		SetModeZombie (false);
	}

	/// <summary>
	/// Row n: 0 army 1, 1 army 2, 2 the aliens, 3 the zombies.
	/// </summary>
	public void SetData (int n, int count)
	{
		arrT [n].text = count.ToString ();
	}

	public void SetModeZombie (bool n)
	{
		zombieObj.SetActive (n);
	}
}
