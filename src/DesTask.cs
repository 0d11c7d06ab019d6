/*
 * Moves a tooltip panel to a local position, shows the text and widens the background by text
 * length: up to 30 characters keeps scale 1, and 65 characters give 1 + 35/35 = 2.
 */
using UnityEngine;
using TMPro;

public class DesTask : MonoBehaviour
{
    public GameObject bg;
    public TextMeshProUGUI desText;

    public void SetDes(Vector3 p,string n)
    {
        gameObject.transform.localPosition = p;
        SetMode(true);
        desText.text = n;
        float t = n.Length;
        if (t > 30f)
        {
            bg.transform.localScale = new Vector3(1f + (t - 30f) / 35f, 1f, 1f);
        }
        else
        {
            bg.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void SetMode(bool n)
    {
        gameObject.SetActive(n);
    }
}
