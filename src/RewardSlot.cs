using UnityEngine;
using UI = UnityEngine.UI;

/// <summary>
/// Icon of a reward got in this battle; hovering tells what it gave, clicking a new weapon opens
/// its page.
/// </summary>
public class RewardSlot : MonoBehaviour
{
	public UI.Image icon;
	MissionData dataS;
	string key, desSlot;
	int id;
	bool isNew;
	Vector3 posDes;

	public void Init (int n, Sprite s, bool _isNew, MissionData d, string _key, int _id)
	{
		dataS = d;
		isNew = _isNew;
		key = _key;
		id = _id;
		icon.sprite = s;
		// Stacked 100 apart down the right screen edge; the tooltip opens to the left.
		gameObject.transform.localPosition = new Vector3 (Main.rCornerX - 60f, Main.upCornerY - 250f - n * 100f, 0f);
		posDes = gameObject.transform.localPosition + new Vector3 (-250f, 0f, 0f);
		if (isNew) {
			desSlot = Singleton<TorvotoTranslate>.use.gMain (10) + "\n" + Singleton<TorvotoTranslate>.use.gMain (38);
		} else {
			desSlot = Singleton<TorvotoTranslate>.use.gMain (11);
		}
	}

	public void OverSlot ()
	{
		dataS.ShowSlotData (posDes, desSlot);
	}

	public void ExitSlot ()
	{
		dataS.CloseSlotData ();
	}

	public void ClickToSlot ()
	{
		if (isNew) dataS.OpenAboutNewWeapon (key, id);
	}

	public void Free ()
	{
		Destroy (gameObject);
	}
}
