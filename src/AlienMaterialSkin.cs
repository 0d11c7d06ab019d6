/*
 * Controls the emission glow of a skinned mesh. Start turns the glow off, and each SetNextLevel
 * call raises it one quarter step of white.
 */
using UnityEngine;

public class AlienMaterialSkin : MonoBehaviour
{
    public SkinnedMeshRenderer meshR;
    Material mat;
    Color colorC = Color.white;
    float powerEm;

    // Start is called before the first frame update
    void Start()
    {
        // Reading Renderer.material gives this renderer its own material instance, so glow changes
        // affect only this mesh.
        mat = meshR.material;
        BreakEm();
    }

    public void BreakEm()
    {

        powerEm = 0.0f;
        mat.SetColor("_EmissionColor", colorC * powerEm);


    }
    public void SetNextLevel()
    {
        // Starting from zero, four calls reach full white (1.0). Further calls push the intensity
        // past 1.
        powerEm += 0.25f;
        mat.SetColor("_EmissionColor", colorC * powerEm);
    }
}
