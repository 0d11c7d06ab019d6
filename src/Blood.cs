/*
 * Deactivates its object once timeFly has collected more than two seconds of scaled frame time.
 */
using UnityEngine;

public class Blood : MonoBehaviour
{
   public float timeFly;
   void Update()
    {
        timeFly += Time.deltaTime;

        if(timeFly > 2.0f)
        {
            this.gameObject.SetActive(false);
        }
    }
}
