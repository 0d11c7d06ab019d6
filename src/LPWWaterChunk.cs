/*
 * Declares an empty Unity component with no fields, state or behaviour of its own.
 */
using UnityEngine;
public class LPWWaterChunk : MonoBehaviour
{
}
