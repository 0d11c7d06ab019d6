/*
 * A mine whose ToBoom hides the model, marks it dead and plays its sound; BreakToBack shows it
 * again and revives it.
 */
using UnityEngine;

public class Mine : BuildUnit {

    public GameObject mineObj;

    public void Init(int n)
    {
        typeBuild = n;
        life=true;
        SetObj("Mine");
        SetSound("attackMine");
    }
    public void ToBoom()
    {
        mineObj.SetActive(false);
        life = false;
        so.Play();
    }
    public void BreakToBack()
    {
        mineObj.SetActive(true);
        life = true;
    }
    public void Free()
    {
        Sounds.use.RemoveAudioObj(so);
    }
}
