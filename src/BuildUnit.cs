/*
 * Base class for placed map objects that holds the shared skins, position, type, life flag and
 * name id. It creates the blocking-zone child and wraps one AudioSource registered with Sounds.
 * Subclasses call SetObj and SetSound from their Init before they use pos, skinBuild or so.
 */
using UnityEngine;

/// <summary>
/// игровой обьект
/// </summary>
public class BuildUnit : MonoBehaviour {

    public GameObject skin,skinBuild,skinOutline,soundObj;

    protected AudioSource so;
    [HideInInspector]
  public Transform skinT;
    [HideInInspector]
 public  Vector3 pos;
    [HideInInspector]
 public int typeBuild;
    [HideInInspector]
 public bool life;
    private string nameID;
	
    protected void SetObj(string n)
    {
        nameID = n;
        skinT = gameObject.transform;
        pos = gameObject.transform.position;
        // Replaces any skinBuild set in the inspector with a new BlockZone child under this
        // object, keeping the prefab's local placement.
        skinBuild = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/BlockZone"), skinT, false) as GameObject;

    }
    public void BuildBlock(bool n)
    {
        skinBuild.SetActive(n);
    }
    public void SetOutline(bool n)
    {
        skinOutline.SetActive(n);
    }
    public void SetBlockSize(float scaleF)//конкретно для камня задается размер блокировки собственного пространства
    {
        // The scale is doubled, so a size of 1.5 gives a zone scale of (3, 3, 1).
        scaleF *= 2f;
        skinBuild.transform.localScale=new Vector3(scaleF,scaleF,1);
    }
    protected void SetSound(string n="")//обьявляет звук для данного обьекта
    {
        so = soundObj.GetComponent<AudioSource>();
        // An empty name keeps the clip already on the AudioSource.
        if (n != "") so.clip = Sounds.use.GetSound(n);
        so.volume=Sounds.use.currentVolume;

        Sounds.use.AddAudioObj(so);
    }
    protected void SoundShot(string n)
    {
        // Each shot overwrites so.clip, so a later so.Play() plays the last clip set here.
        so.clip = Sounds.use.GetSound(n);
        so.PlayOneShot(so.clip,0.6f);
    }
    protected void SoundShotVolume(string n,float v)
    {
        so.clip = Sounds.use.GetSound(n);
        so.PlayOneShot(so.clip, v);
    }

    public string objName
    {
        //возвращает id
        get
        {
            return nameID;
        }
    }
    public string objNameID//для сейвов, только волны
    {
        get
        {
            // Returns the same value as objName, and the setter rewrites the id that SetObj
            // stored.
            return nameID;
        }
        set
        {
            nameID=value;
        }
    }
    public int objInstance
    {
        //возвращает инстанс id, каждый обьект уникален
        get
        {
            return gameObject.GetInstanceID();
        }
    }
}
