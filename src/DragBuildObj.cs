/*
 * Holds only a gunBarrel Transform reference, assigned in the Inspector, for other code to read.
 */
using UnityEngine;

public class DragBuildObj : MonoBehaviour
{
    public Transform gunBarrel;

}
