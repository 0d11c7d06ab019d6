/*
 * Shows the sandbox version of a build-bar button, placed along the top edge. Its id is offset by
 * 10, so index 3 reports 13 to UIpanel. SetSlot fixes the unit name and its sandbox icon on the
 * first call only. Selection, right-click clearing and the raised or idle layout use two
 * backgrounds and their own offsets, and hovering shows no tooltip.
 */
using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

public class SlotBuildSandBox : MonoBehaviour
{
    Gameplay game;
    UIpanel panelS;
    public GameObject bg1, bg2;
    public UI.Image icon;
    public TextMeshProUGUI nText;
    public int id;
    string slotID;
    bool isInit;
    public void Init(UIpanel _panelS, int _id, Gameplay g, float n)
    {
        panelS = _panelS;
        game = g;
        id = 10 + _id;
        gameObject.transform.localPosition = new Vector3(n, Main.upCornerY, 0);
        nText.raycastTarget = false;
    }

    public void SetSlot(int n2)
    {
        if (!isInit)
        {
            isInit = true;
            // For example, n2 = 5 gives "Unit5", which is also the id passed to ClearSlot.
            slotID = "Unit" + n2;
            icon.sprite = Resources.Load<Sprite>("Textures/Icons/sandbox/" + slotID);
        }
    }

    public void OverSlot()
    {

    }

    public void ExitSlot()
    {

    }

    public void ClearSlot()
    {
        if (!panelS.isBuild)
        {
            if (Input.GetMouseButtonDown(1))
            {
                game.CloseObjTab();
                game.ClearSlot(slotID);
            }
        }
    }

    public void BTuse()
    {
        if (panelS.SetBuildMode(id))
        {
            bg1.SetActive(!panelS.isBuild);
            bg2.SetActive(panelS.isBuild);
            PosUsed(panelS.isBuild);
        }
    }

    public void ClearSlotChose()
    {
        bg1.SetActive(true);
        bg2.SetActive(false);
        PosUsed(false);
    }

    void PosUsed(bool n)
    {
        // Selected places the icon at -167.7 and the label at -119.8, 12 and 13 units below their
        // idle heights.
        if (n)
        {
            icon.gameObject.transform.localPosition = new Vector3(icon.gameObject.transform.localPosition.x, -167.7f, 0);
            nText.gameObject.transform.localPosition = new Vector3(nText.gameObject.transform.localPosition.x, -119.8f, 0);
        }
        else
        {
            icon.gameObject.transform.localPosition = new Vector3(icon.gameObject.transform.localPosition.x, -155.7f, 0);
            nText.gameObject.transform.localPosition = new Vector3(nText.gameObject.transform.localPosition.x, -106.8f, 0);
        }
    }
}
