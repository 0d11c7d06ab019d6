/*
 * Turns the particles1 object on or off through SetLight.
 */
using UnityEngine;

public class UfoBoat : MonoBehaviour
{
    public GameObject particles1;

    public void SetLight(bool n)
    {
        particles1.SetActive(n);
    }
}
