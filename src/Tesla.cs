/*
 * A tesla tower that keeps the characters in its field in arrTeslaChars and drops those that died
 * or moved beyond 9 units. It plays its sound and particles on attack and shows a 14×14 range
 * overlay when selected.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tesla : BuildUnit,InterfaceObj {

    public ParticleSystem particles;
    public GameObject rangeZone;
    public List<Char> arrTeslaChars=new List<Char>();

    private int i;
    private const float teslaDistBreakConnect = 9f;//касается дальности покидания Тесла
    public Vector3 posShot;

    public int damage;

    public void Init(int n)
    {
        typeBuild = n;



        life = true;
        // The damage is fixed at 30 on every Init.
        damage = 30;
        SetObj("Tesla");
        SetSound("attackTesla");

        // Needs SetObj first, since pos is set there; the shot point sits 3.4 above the base.
        posShot = pos;
        posShot.y += 3.4f;
        rangeZone.transform.localScale=new Vector3(14,14,1);
        rangeZone.SetActive(false);
    }
    /// <summary>
    /// Returns false when a listed character has instance id n, and true for an empty list.
    /// </summary>
    public bool IsClear(int n)
    {
        //покидает ли объект Тесла
        foreach (Char b in arrTeslaChars)
        {
            if (b.objInstance == n)
            {
                return false;
            }
        }
        return true;

    }
    public void SetAttack()
    {
        //проигрывать звук
        if (Sounds.use.CanTimeSound("attackTesla")) so.Play();
        particles.Play();
    }
	public void CheckRemoveChars()
    {
        for (i = 0; i < arrTeslaChars.Count; i++)
        {
            // Measures each character's skinT against the tower's base pos, so a living character
            // at 9.5 units is removed.
            if (arrTeslaChars[i].life == false || Vector3.Distance(arrTeslaChars[i].skinT.position, pos) > teslaDistBreakConnect)//покинул дистанцию фатала для проверки или мертв
            {
                arrTeslaChars.RemoveAt(i);//убираем из листа, обнуляем vibor
                // Steps back after a removal so the element shifted into index i is checked too.
                i--;
            }
        }
    }
    public void Free()
    {
        Sounds.use.RemoveAudioObj(so);
    }
    public void BreakToBack()
    {
        arrTeslaChars.Clear();
        gameObject.SetActive(true);
        life = true;
    }

    public void SetActionOnClick()
    {
        rangeZone.SetActive(true);
        SetOutline(false);
    }
    public void ActionObj()
    {

    }
    public void CloseActionAfterClick()
    {
        rangeZone.SetActive(false);
        SetOutline(true);
    }
}
