/*
 * Marks a camera viewpoint; fieldOf is the field of view LookSee applies there.
 */
using UnityEngine;

public class LookPoint : MonoBehaviour
{
    public float fieldOf;
}
