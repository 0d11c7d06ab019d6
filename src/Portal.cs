/*
 * A portal whose SetTranslate plays both particle systems and the teleport sound. Selecting it
 * shows a second circle.
 */
using UnityEngine;

public class Portal : BuildUnit,InterfaceObj {

    public ParticleSystem particles1, particles2;
    public GameObject exitObj, circleObj2;
    public Vector3 exitPos;

    //зона для отображения атаки на экран


    public void Init(int n)
    {
        typeBuild = n;
        exitObj.SetActive(false);
        circleObj2.SetActive(false);
        SetObj("Portal");
        SetSound("portal");
        life = true;
        // This must follow SetObj, which sets pos, so the exit starts at the portal's own
        // position.
        exitPos = pos;
    }
    public void SetTranslate()
    {
        //телепорт
        //частицы
        particles1.Play();
        particles2.Play();
        so.Play();
    }
    public void Free()
    {
        Sounds.use.RemoveAudioObj(so);
    }

    public void SetActionOnClick()
    {
        circleObj2.SetActive(true);
    }
    public void ActionObj()
    {

    }
    public void CloseActionAfterClick()
    {
        circleObj2.SetActive(false);
    }
}
