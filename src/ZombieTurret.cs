/*
 * A syringe turret that fires a single shot per battle. StartBattle calls SetData, which resets
 * the timer and records the barrel's rest position, then registers GameActions. After delayShot2
 * sixtieths of a second it hides the syringe, asks the game to spawn a zombie bullet from its
 * position along the barrel rotation and plays the sound. It then runs one recoil and return and
 * unregisters. BreakToBack restores the barrel and syringe for the next round.
 */
using UnityEngine;

public class ZombieTurret : BuildUnit,InterfaceObj,InterfaceObjSetup {

    private Gameplay game;
    private Vector3 defaultPos;

    private InterfaceObjSetup setupINs;//обязательный интерфейс обьектов по настройкам интерфейса

    public Transform gunBarrel;
    public GameObject syringe,lineAim,rangeZone;

    public float delayShot,delayShot2;//через n сек1   ,n2 времени между выстрелами
    private float delayTime;


    private bool reloadMode, attackMode;
    private int status;// recoil: 1 back, 2 return
    private Vector3 distT;


    public void Init(Gameplay g, int n)
    {
        typeBuild = n;
        game = g;


        setupINs = gameObject.GetComponent<InterfaceObjSetup>();

        SetObj("ZombieTurret");
        SetSound("turretSyringe");
        
        life = true;
        delayShot2 = 0;




        lineAim.SetActive(false);


        rangeZone.SetActive(false);
    }
    private void SetData()
    {
        life = true;
        // delayShot is reused as the elapsed timer while delayShot2 holds the setting, so a
        // setting of 30 gives 0.5 s.
        delayShot = 0;
        delayTime = delayShot2 / 60;
        reloadMode = true;
        attackMode = false;
        distT = Vector3.zero;

        // Read at each battle start, and both the return stage and BreakToBack snap back to it.
        defaultPos = gunBarrel.localPosition;
    }
    public void StartBattle()//запуск
    {
        SetData();

        ManagerFunctions.use.addFunction(GameActions);
    }
    public void BreakToBack()//полностью уничтожена или продается
    {
        gunBarrel.localPosition = defaultPos;
        ManagerFunctions.use.removeFunction(GameActions);
        gameObject.SetActive(true);
        syringe.SetActive(true);
    }

    public void Free()
    {
        Sounds.use.RemoveAudioObj(so);
        ManagerFunctions.use.removeFunction(GameActions);
    }

    private void GameActions()
    {
        if (reloadMode)
        {
            delayShot += Time.deltaTime;
            if (delayShot >= delayTime)
            {
                attackMode = true;
                reloadMode = false;

                status = 1;
                syringe.SetActive(false);
                // Uses the base position and the barrel's world rotation, so aiming with
                // SetParam(n, 1) before the battle sets the shot direction.
                game.SpawnZombieBullet(skinT.position, gunBarrel.rotation);
                so.Play();
            }
            return;
        }

        if (attackMode)
        {
            if (status == 1)
            {
                // Recoil is time-based: at 1.2 per second back it reaches 0.1 in about 0.08 s, and
                // at 0.3 per second forward it returns in about 0.33 s.
                gunBarrel.Translate(1.2f * Time.deltaTime * Vector3.back);
                distT += 1.2f * Time.deltaTime * Vector3.back;
                if (distT.magnitude >= 0.1f)
                {
                    status = 2;
                    distT = Vector3.zero;
                    delayShot = 0;
                }
            }
            else if (status == 2)
            {
                gunBarrel.Translate(0.3f * Time.deltaTime * Vector3.forward);
                distT += 0.3f * Time.deltaTime * Vector3.forward;
                if (distT.magnitude >= 0.1f)
                {
                    gunBarrel.localPosition = defaultPos;
                    distT = Vector3.zero;

                    // Removing the callback ends the turret's action, and no second shot fires
                    // until StartBattle runs again.
                    ManagerFunctions.use.removeFunction(GameActions);

                }
            }
        }
        
    }


        public void SetActionOnClick()
        {
            game.SetSettings(setupINs, objNameID);
            lineAim.SetActive(true);
            rangeZone.SetActive(true);
            SetOutline(false);
        }
        public void ActionObj()
        {
            game.SetSettingsPos();
        }
        public void CloseActionAfterClick()
        {
            lineAim.SetActive(false);
            rangeZone.SetActive(false);
            SetOutline(true);
        }
    public void SetParam(float n, int n2)
    {
        if (n2 == 1)
        {
            // Sets the barrel's world yaw to n degrees.
            gunBarrel.eulerAngles = new Vector3(0, n, 0);//задает направление башни
        }
        else if (n2 == 2)
        {
            delayShot2 = n;//задает время перед полным запуском башни
        }
    }

    #region setup_values
    public string Param1
    {
        get
        {
            if (gunBarrel.eulerAngles.y < 1)
            {
                return "0°";
            }
            else if (gunBarrel.eulerAngles.y > 358)
            {
                return "359°";
            }
            return gunBarrel.eulerAngles.y.ToString("#") + "°";
        }
    }
    public string Param2
    {
        get
        {
            // Above 59 the "#.#" format is used, so 60 gives "1 sec"; otherwise "0.#" keeps the
            // leading zero, so 30 gives "0.5 sec".
            if (delayShot2 > 59)//0.9~1.0
            {
                return (delayShot2 / 60).ToString("#.#")+ " sec";
            }
            else
            {
                return (delayShot2 / 60).ToString("0.#") + " sec";
            }
        }
    }

    public float Param1Value
    {
        get
        {
            return gunBarrel.eulerAngles.y;
        }
    }
    public float Param2Value
    {
        get
        {
            return delayShot2;
        }
    }
    public Transform GetT
    {
        get
        {
            return gunBarrel;
        }
    }
    #endregion
}
