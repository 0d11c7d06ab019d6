/*
 * Pairs a BuildUnit with an integer id and toggles that unit's outline skin for callers that reach
 * it through this component.
 */
using UnityEngine;

public class OutlineObj : MonoBehaviour {

    private int id;
    private BuildUnit objIN;

    public void Init(BuildUnit s, int _id)
    {
        objIN = s;
        id = _id;
    }
    public void SetMode(bool n)
    {
        objIN.skinOutline.SetActive(n);
    }
   
    public int GetObjID()
    {
        return id;
    }
    public BuildUnit GetBuildUnit()
    {
        return objIN;
    }
}
