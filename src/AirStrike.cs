/*
 * Runs a placeable air strike that waits a set delay, drops a run of five bombs, and then reports
 * completion once every spawned bomb has died. Init prepares the sound, the name id and the range
 * overlay. StartBattle resets the counters and registers GameActions, which moves status from
 * waiting (1) to dropping (2). The spawned AirStrikeBomb objects are kept in bombs, which IsEnded
 * inspects and Free releases. The click methods and Param properties feed the game's settings
 * panel, and SetParam writes the drop angle and start delay back.
 */
using System.Collections.Generic;
using UnityEngine;
public class AirStrike : BuildUnit, InterfaceObj, InterfaceObjSetup {

    private Gameplay game;
    private float timeGo;

    public GameObject rangeZone;

    [HideInInspector]
    public float startDelay, angleDrop;
    private float delayTime;
    private InterfaceObjSetup setupINs;//обязательный интерфейс обьектов по настройкам интерфейса
    
    private int status;
    private float newBomb;
    private int nOfBomb;//отмечвет сколько уже было создано бомб, страховка для дальнейших ситуаций, возможно вызов не с карты
    [HideInInspector]
    public bool isEnd;

    public void Init(Gameplay g, int n)
    {
        game = g;
        typeBuild = n;
        life = true;
        
        setupINs = gameObject.GetComponent<InterfaceObjSetup>();

        startDelay = 0;
        SetObj("AirStrike");
        SetSound();

        // Sizes the range overlay to the outline so both cover the same area.
        rangeZone.transform.localScale = skinOutline.transform.localScale;
        rangeZone.SetActive(false);
    }
    public void StartBattle()
    {
        isEnd = false;
        status = 1;
        timeGo = 0;
        // startDelay is kept in sixtieths of a second, so 30 gives a 0.5 s wait before dropping
        // starts.
        delayTime = startDelay / 60;
        nOfBomb = 0; newBomb = 0;

        ManagerFunctions.use.addFunction(GameActions);
    }
    public void BreakToBack()
    {
        isEnd=false;
        life = true;
        skin.SetActive(true);
        // Free releases all bombs, the audio source and the callback, so StartBattle can set the
        // unit up again.
        Free();
        ManagerFunctions.use.removeFunction(GameActions);
    }
    public void SoundBoom()//проигрывает звук бомб при создании
    {
        SoundShot("AirBoom");
    }
    private void GameActions()
    {
        if(status==1)
        {
            //GO
            timeGo += Time.deltaTime;
            if (timeGo > delayTime)
            {
                status = 2;
                //звук полета
                SoundShotVolume("airStrikeFly", 0.7f);
            }

        }
        else if(status==2)
        {

            //создание бомб
            newBomb+=Time.deltaTime;
            if (newBomb > 0.35f)
            {
                // Subtracting the interval instead of zeroing keeps the remainder, so the 0.35 s
                // spacing does not drift with frame length; the five bombs appear over about 1.75
                // s after the delay.
                newBomb -= 0.35f;
                GameObject obj = Instantiate(Resources.Load("Prefabs/ObjGame/BaseObj/AirStrikeBomb")) as GameObject;
                // Each bomb receives the strike position, the drop angle and its index, 0 to 4.
                obj.GetComponent<AirStrikeBomb>().Init(this,game, pos,angleDrop,nOfBomb);
                bombs.Add(obj.GetComponent<AirStrikeBomb>());
                // After the fifth bomb the callback is removed and the skin hidden, and isEnd
                // marks that spawning is done.
                if (++nOfBomb == 5)
                {
                    ManagerFunctions.use.removeFunction(GameActions);
                    skin.SetActive(false);
                    isEnd = true;
                }
                if (nOfBomb == 3) SoundShotVolume("bombDrop", 0.6f);
            }
        }
    }
    public bool IsEnded()//страховка бомбы могут не все создатся
    {
        // Returns true only when spawning has finished and no listed bomb still has life set;
        // before isEnd it is always false.
        if (isEnd)//создались
        {
            foreach (AirStrikeBomb b in bombs)
            {
                if (b.life) return false;
            }
            return true;
        }
        return false;
    }

    public List<AirStrikeBomb> bombs=new List<AirStrikeBomb>();
    public void Free()
    {
        foreach (AirStrikeBomb b in bombs)
        {
            b.Free();
        }
        bombs.Clear();

        Sounds.use.RemoveAudioObj(so);
        ManagerFunctions.use.removeFunction(GameActions);
        
    }

    public void SetActionOnClick()
    {
        // Hands the game the settings interface cached in Init, so Init must run before clicks are
        // handled.
        game.SetSettings(setupINs, objNameID);
        rangeZone.SetActive(true);
        SetOutline(false);
    }
    public void ActionObj()
    {
        game.SetSettingsPos();
    }
    public void CloseActionAfterClick()
    {
        rangeZone.SetActive(false);
        SetOutline(true);
    }
    public void SetParam(float n,int n2)//n2 - определяет с какого скроллля вызвано изменение параметра 
    {
        // n2 selects the slider: 1 sets the drop angle and turns the skin to match, 2 sets the
        // start delay, and any other value is ignored.
        if (n2 == 1)
        {
            angleDrop = n;
            skin.transform.eulerAngles = new Vector3(0, n, 0);
        }
        else if (n2 == 2)
        {
            startDelay = n;
        }

    }
    public string Param1
    {
        get
        {
            // Under 1 the label is 0°, because the "#" format prints nothing for 0; over 358 it is
            // 359°, so 359.7 never reads as 360°.
            if (angleDrop < 1)
            {
                return "0°";
            }
            else if (angleDrop > 358)
            {
                return "359°";
            }
            return angleDrop.ToString("#")+ "°";
        }
    }
    public string Param2
    {
        get
        {
            // Above 58 the "#.#" format is used, so 60 gives "1 sec"; otherwise "0.#" keeps the
            // leading zero, so 6 gives "0.1 sec".
            if (startDelay > 58)//0.9~1.0
            {
                return (startDelay / 60).ToString("#.#")+ " sec";
            }
            else
            {
                return (startDelay / 60).ToString("0.#") + " sec";
            }
        }
    }
    public float Param1Value
    {
        get
        {
            return angleDrop;
        }
    }
    public float Param2Value
    {
        get
        {
            return startDelay;
        }
    }
    public Transform GetT
    {
        get
        {
            return skin.transform;
        }
    }
}
