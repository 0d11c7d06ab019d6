using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

/// <summary>
/// One row of the full task list: icon and caption, a locked background for tasks not unlocked yet
/// and a mark once the task is done.
/// </summary>
public class TargetSlot : MonoBehaviour
{
	public TextMeshProUGUI dataText;
	public UI.Image icon;
	public GameObject bg1, bgLock, doneObj;
	int task;

	public void Init (int t, int n, TargetUI tS, TasksData tasks)
	{
		task = t;
		// Rows are stacked 85 apart down from the top of the list.
		gameObject.transform.localPosition = new Vector3 (0f, -n * 85f, 0f);
		icon.sprite = tS.spritesIcons [tasks.taskType [task]];
		dataText.text = Singleton<TorvotoTranslate>.use.gTask (tasks.linkTaskS.GetTaskTranslateID (tasks.taskType [task]), tasks.taskData [task]);
	}

	public void SetSlotBG (bool n)
	{
		bg1.SetActive (!n);
		bgLock.SetActive (n);
		doneObj.SetActive (!n && Singleton<Saves>.use.save ("level" + Main.location + "target" + task) == 1);
	}
}
