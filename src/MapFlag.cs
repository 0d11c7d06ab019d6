/*
 * Holds a level marker's two flag objects; MapLevel shows one of them depending on the sandbox
 * state.
 */
using UnityEngine;
public class MapFlag : MonoBehaviour
{
    public GameObject flag1;
    public GameObject flag2;
}
