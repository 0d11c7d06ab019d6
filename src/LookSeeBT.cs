using UnityEngine;

/// <summary>
/// Viewpoint button; type is the viewpoint index given by LookSee.
/// </summary>
public class LookSeeBT : MonoBehaviour
{
    public int type;
    public LookSee lookS;
    public void BTuse()
    {
        lookS.SetLook(type);
    }
}
