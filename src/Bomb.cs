/*
 * A timed bomb placed on the map. StartBattle sets a fuse and registers GameActions, which counts
 * it down with Time.deltaTime. When the fuse runs out it plays the explosion sound, clears life,
 * hands itself to game.ActionBomb and hides its model. BreakToBack restores it, Free unregisters
 * it and drops the audio source, and the settings panel sees one parameter, the extra fuse delay.
 */
using UnityEngine;

public class Bomb : BuildUnit, InterfaceObj, InterfaceObjSetup {

    private Gameplay game;
    private InterfaceObjSetup setupINs;//обязательный интерфейс обьектов по настройкам интерфейса

    public float startDelay;
    private float timeToBoom;

    public GameObject rangeZone,bombSkin;

    public void Init( Gameplay g, int n)
    {
        typeBuild = n;
        game =g;


        setupINs = gameObject.GetComponent<InterfaceObjSetup>();

        SetSound("boom_zvuk");
        SetObj("Bomb");

        life = true;
        startDelay = 0;
        
        rangeZone.SetActive(false);
    }
	
    public void StartBattle()//запуск
    {
        ManagerFunctions.use.addFunction(GameActions);
        // The fuse is one second plus startDelay sixtieths, so startDelay 30 gives 1.5 s and 0
        // gives 1 s.
        timeToBoom = (startDelay + 60) / 60;
        life = true;
    }
    public void BreakToBack()//полностью уничтожена или продается
    {
        life = true;
        ManagerFunctions.use.removeFunction(GameActions);
        
        bombSkin.SetActive(true);
    }
    public void Free()
    {
        ManagerFunctions.use.removeFunction(GameActions);
        
        Sounds.use.RemoveAudioObj(so);
    }
    
    private void GameActions()//счетчик бомбы
    {
            timeToBoom -= Time.deltaTime;//0.0166
            if (timeToBoom < 0)
        {
            // The sound and life = false come before game.ActionBomb, so the game receives a bomb
            // already marked spent.
            so.Play();
            life = false;
            game.ActionBomb(this);
            // Unregistering stops the countdown from firing again on later frames.
            ManagerFunctions.use.removeFunction(GameActions);
            bombSkin.SetActive(false);
        }
        
        
    }


    public void SetActionOnClick()//строительная область
    {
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
    public void SetParam(float n,int n2)
    {
        // n2 is ignored because the fuse delay is the only parameter.
        startDelay = n;//задает время до взрыва таймера бомбы
    }
    public string Param1
    {
        get
        {
            // Shows the same total that StartBattle computes, so startDelay 30 reads "1.5 sec".
            return ((60+startDelay)/60).ToString("#.#")+ " sec";
        }
    }
    public float Param1Value
    {
        get
        {
            return startDelay;
        }
    }

    public string Param2
    {
        get
        {
            // There is no second parameter, so the label is empty and the value is 0.
            return "";
        }
    }
    public float Param2Value
    {
        get
        {
            return 0;
        }
    }
    public Transform GetT
    {
        get
        {
            return gameObject.transform;
        }
    }
}
