/*
 * Shows a build-bar button for one weapon. Init places it along the bottom edge at x n and caches
 * both background images. SetSlot unlocks it and, on the first call only, records the weapon id,
 * its translated title for the hover tooltip and an icon loaded by that id. BTuse asks UIpanel to
 * toggle build mode for this id and, if accepted, swaps the backgrounds and raises the icon and
 * label. A right-press while not building closes the object tab and clears this weapon from
 * Gameplay.
 */
using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

public class SlotBuild : MonoBehaviour
{
    Gameplay game;
    UIpanel panelS;
    public GameObject bg1,bg2,bg3,bgLock, mainObj;
    public UI.Image icon;
    public TextMeshProUGUI nText;
    public int id;
    string slotID;
    string desSlot;
    public Vector3 pos;
    UI.Image bg1Image, bg3Image;
    UI.Button buttonObj;
    bool isInit;
    public bool canUse;
    public void Init(UIpanel _panelS,int _id, Gameplay g,float n)
    {
        panelS = _panelS;
        game = g;
        id = _id;
        // Sits 50 units above the bottom corner, and the result is saved in pos.
        gameObject.transform.localPosition = new Vector3(n, Main.downCornerY + 50,0);
        bg1Image = bg1.GetComponent<UI.Image>();
        bg3Image = bg3.GetComponent<UI.Image>();
        buttonObj = gameObject.GetComponent<UI.Button>();
        pos = gameObject.transform.localPosition;
        nText.raycastTarget = false;
        SetMax(false);
    }

    public void SetSlot(string n2)
    {
        SetLock(false);
        // Later calls only unlock the slot; the first id, title and icon stay.
        if (!isInit)
        {
            isInit = true;
            slotID = n2;
            desSlot = Singleton<TorvotoTranslate>.use.gMain(panelS.pauseS.wikiS.GetWeaponTranslateTitle(n2));
            icon.sprite = Resources.Load<Sprite>("Textures/Icons/" + n2);
        }
    }

    public void SetMax(bool n)
    {
        // bg3 replaces bg1 and becomes the button's target graphic, so color transitions follow
        // the visible background.
        if (n)
        {
            bg1.SetActive(false);
            bg3.SetActive(true);
            buttonObj.targetGraphic = bg3Image;
        }
        else
        {
            bg1.SetActive(true);
            bg3.SetActive(false);
            buttonObj.targetGraphic = bg1Image;
        }
    }

    public void SetLock(bool n)
    {
        mainObj.SetActive(!n);
        bgLock.SetActive(n);
        canUse = !n;
    }

    public void OverSlot()
    {
        panelS.ShowSlotData(id, desSlot);
    }

    public void ExitSlot()
    {
        panelS.CloseSlotData();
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
            // While building, only bg2 of the three backgrounds is shown.
            bg1.SetActive(!panelS.isBuild);
            bg3.SetActive(!panelS.isBuild);
            bg2.SetActive(panelS.isBuild);
            PosUsed(panelS.isBuild);
        }
    }

    public void ClearSlotChose()
    {
        // Only bg1 and bg2 are set here, and the icon and label return to their idle height.
        bg1.SetActive(true);
        bg2.SetActive(false);
        PosUsed(false);
    }

    void PosUsed(bool n)
    {
        // Building raises the icon to y 24 and the label to -24; idle puts them at 12 and -37,
        // keeping x.
        if (n)
        {
            icon.gameObject.transform.localPosition = new Vector3(icon.gameObject.transform.localPosition.x, 24, 0);
            nText.gameObject.transform.localPosition = new Vector3(nText.gameObject.transform.localPosition.x,-24,0);
        }
        else
        {
            icon.gameObject.transform.localPosition = new Vector3(icon.gameObject.transform.localPosition.x, 12, 0);
            nText.gameObject.transform.localPosition = new Vector3(nText.gameObject.transform.localPosition.x, -37, 0);
        }
    }
}
