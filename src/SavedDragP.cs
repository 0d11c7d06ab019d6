/*
 * A ScriptableObject asset holding two float values.
 */
using UnityEngine;

public class SavedDragP : ScriptableObject
{
    public float param1;
    public float param2;
}
