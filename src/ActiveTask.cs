/*
 * Shows one row of the task list. Init sets the row's slot position and links it to the owning
 * TargetUI and the task data. SetData fills the icon and the translated tooltip text for one task
 * id. SetStatus and SetFail switch between three backgrounds. Hovering passes a tooltip anchor and
 * the text to TargetUI, and releasing the left button opens that task there.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UI = UnityEngine.UI;

public class ActiveTask : MonoBehaviour
{
    public TextMeshProUGUI dataText;
    public UI.Image icon;
    public GameObject bg1,bg2,bg3;
    TasksData tasks;
    TargetUI taskS;
    int pos,taskId;
    string infoText;
    Vector3 posDes;
    bool isCompleted;
    public void Init(int n, TargetUI tS, TasksData _tasks)
    {
        taskS = tS;
        pos = n;
        tasks = _tasks;
        // Rows stack 85 units apart below y = -100, so pos 1 sits at -100 and pos 3 at -270; pos
        // is expected to start at 1.
        gameObject.transform.localPosition = new Vector3(Main.lCornerX, -100 -((pos - 1) * 85),0f);
    }

    public void SetMode(bool n)
    {
        gameObject.SetActive(n);
    }

    public void SetData(int t)
    {
        taskId = t;
        icon.sprite = taskS.spritesIcons[tasks.taskType[taskId]];
        // taskType picks both the icon and the translation id, and taskData supplies the value
        // placed into the translated text.
        infoText = Singleton<TorvotoTranslate>.use.gTask(tasks.linkTaskS.GetTaskTranslateID(tasks.taskType[taskId]), tasks.taskData[taskId]);
        isCompleted = false;
        SetStatus(false);
    }

    public void SetStatus(bool n)
    {
        // Once a row is marked completed, later SetStatus and SetFail calls leave it unchanged
        // until SetData resets isCompleted.
        if (!isCompleted)
        {
            isCompleted = n;
            bg3.SetActive(false);
            bg1.SetActive(!n);
            bg2.SetActive(n);

            // The tooltip anchor is recomputed from the row position plus (840, 170); a completed
            // row moves it 15 further right, in step with the icon and text moving right.
            posDes = gameObject.transform.localPosition;
            posDes += new Vector3(840f, 170f, 0);

            if (n)
            {
                icon.gameObject.transform.localPosition = new Vector3(59.2f, icon.gameObject.transform.localPosition.y, 0f);
                dataText.gameObject.transform.localPosition = new Vector3(134.3f, dataText.gameObject.transform.localPosition.y, 0f);
                posDes.x += 15;
            }
            else
            {
                icon.gameObject.transform.localPosition = new Vector3(45.6f, icon.gameObject.transform.localPosition.y, 0f);
                dataText.gameObject.transform.localPosition = new Vector3(125.7f, dataText.gameObject.transform.localPosition.y, 0f);
            }
        }
    }

    public void SetFail()
    {
        if (!isCompleted)
        {
            bg1.SetActive(false);
            bg2.SetActive(false);
            bg3.SetActive(true);
        }
    }

    public void OverSlot()
    {
        taskS.ShowSlotData(posDes, infoText);
    }

    public void ExitSlot()
    {
        taskS.CloseSlotData();
    }

    public void ClickToSlot()
    {
        // Acts only on the frame the left button is released, and hides the tooltip afterwards.
        if (Input.GetMouseButtonUp(0))
        {
            taskS.OpenCurrentSlot(taskId);
            ExitSlot();
        }
    }
}
