/*
 * Shows a hover tooltip above a slot: Init finds the nameTx label and bg child and hides it, and
 * SetStats places it 90 units above the given point, sets the text and widens the background by
 * length.
 */
using UnityEngine;
using TMPro;

public class SlotData : MonoBehaviour
{
    TextMeshProUGUI nameText;
    GameObject bg;
    const int toUp = 7;

    public void Init()
    {
        nameText = gameObject.transform.Find("nameTx").gameObject.GetComponent<TextMeshProUGUI>();
        nameText.raycastTarget = false;
        bg = gameObject.transform.Find("bg").gameObject;

        SetMode(false);
    }

    public void SetMode(bool n)
    {
        gameObject.SetActive(n);
    }

    public void SetStats(Vector3 p,string desSlot)
    {
        p.y += 90;
        gameObject.transform.localPosition = p;
        nameText.text = desSlot;
        float t = desSlot.Length;
        if(t > toUp)
        {
            // toUp is 7 characters: up to 7 keeps scale 1, and 14 characters give 1 + 7/7 = 2.
            bg.transform.localScale = new Vector3(1f + (t - toUp) / toUp, 1f, 1f);
        }
        else
        {
            bg.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
