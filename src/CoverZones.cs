/*
 * Switches tutorial overlay zones by a status code: 1 hides zonePlay, 2 shows it, 3 hides
 * zoneStop, and any other code does nothing.
 */
using UnityEngine;

public class CoverZones : MonoBehaviour
{
    public GameObject zoneUpLeft, zoneDownRight, zonePlay, zoneStop;

    public void SetStatus(int n)
    {
        if (n == 1)
        {
            zonePlay.SetActive(false);
        }
        else if (n == 2)
        {
            zonePlay.SetActive(true);
        }
        else if (n == 3)
        {
            zoneStop.SetActive(false);
        }
    }
}
