/*
 * A hypnosis tower that tracks the characters it currently holds in arrHypnoChars and plays its
 * sound on attack. When selected it shows a fixed 14×14 range overlay.
 */
using System.Collections.Generic;
using UnityEngine;

public class Hypno : BuildUnit,InterfaceObj {

    public GameObject rangeZone;
    public List<Char> arrHypnoChars=new List<Char>();

    public void Init(int n)
    {
        typeBuild = n;
        life = true;
        SetObj("Hypno");
        SetSound("gypno");
        rangeZone.transform.localScale = new Vector3(14, 14, 1);
        rangeZone.SetActive(false);
    }
    public bool IsClear(int n)
    {
        // Returns false if any listed character has the given instance id, and true otherwise,
        // including for an empty list.
        foreach (Char b in arrHypnoChars)
        {
            if(b.objInstance == n)
            {
                return false;
            }
        }
        return true;

    }
    /// <summary>
    /// The sound plays only when Sounds.use.CanTimeSound allows it, so repeated attacks do not
    /// always replay it.
    /// </summary>
    public void SetAttack()
    {
        //проигрывать звук
        if (Sounds.use.CanTimeSound("gypno")) so.Play();
    }
    public void BreakToBack()
    {
        // Clearing the list and reactivating the object make the tower ready for the next round.
        arrHypnoChars.Clear();
        gameObject.SetActive(true);
        life = true;
    }
    public void Free()
    {
        Sounds.use.RemoveAudioObj(so);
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
