/*
 * Level marker on the map. If the save marks its level as open, it builds the marker art, shows
 * the number, picks a flag by sandbox state and resizes its collider; otherwise it destroys
 * itself. Map reads loc when the marker is clicked.
 */
using UnityEngine;
using TMPro;
public class MapLevel : MonoBehaviour
{
    public int loc;

    TextMeshPro nTx;
    GameObject ns;
    void Start()
    {
        if (Singleton<Saves>.use.save("level" + loc) == 1)
        {
            ns = Instantiate(Resources.Load("Prefabs/Map/MapLevelArt"), this.gameObject.transform) as GameObject;
            nTx = ns.transform.Find("nTx").gameObject.GetComponent<TextMeshPro>();
            nTx.text = loc.ToString();

            if (Singleton<Saves>.use.save("levelSandBox" + loc) == 1)
            {
                // A levelSandBox value of 1 shows flag2, and any other value shows flag1.
                ns.GetComponent<MapFlag>().flag1.SetActive(false); ns.GetComponent<MapFlag>().flag2.SetActive(true);
            }
            else
            {
                ns.GetComponent<MapFlag>().flag2.SetActive(false);
                ns.GetComponent<MapFlag>().flag1.SetActive(true);
            }
            // The collider gets a fixed size and centre only for opened markers.
            this.gameObject.GetComponent<BoxCollider>().size = new Vector3(0.35f, 0.43f, 0.13f);
            this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0.025f, 0.211f, -0.002f);
        }else
        {
            Destroy(this.gameObject);
        }
    }
    private void OnMouseEnter()
    {
        // Hovering enlarges the marker art by 10 percent, and OnMouseExit restores it to full
        // size.
        ns.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }

    private void OnMouseExit()
    {
        ns.transform.localScale = new Vector3(1, 1, 1);
    }
}
