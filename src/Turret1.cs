/*
 * A twin-gun turret that fires ten shots per battle. StartBattle calls SetData to reset the ammo,
 * timers and muzzle points, then registers GameActions. GameActions waits out startDelay and then
 * loops through firing, recoil and return, asking the game to spawn a bullet on each shot. After
 * the tenth return it unregisters and calls game.TargetCheckTurret1. In the settings panel
 * SetParam with n2 1 aims the barrel and with n2 2 sets the delay.
 */
using UnityEngine;

public class Turret1 : BuildUnit,InterfaceObj,InterfaceObjSetup {

    public ParticleSystem particles1, particles2;
    public GameObject lineAim,rangeZone;
    private Gameplay game;
    private Vector3 defaultPos;
    private InterfaceObjSetup setupINs;//обязательный интерфейс обьектов по настройкам интерфейса

    public Transform guns,gunBarrel;

    public int damage, bullets;
    public float timePerShot,startDelay;//avto/start delay
    private float delayTime;

    private bool preloadMode;
    private int status;// firing cycle: 0 shot, 1 recoil back, 2 return
    private Vector3 distT;
    /// <summary>
    /// Holds two muzzle points in world space, filled by SetData from the barrel rotation at battle
    /// start.
    /// </summary>
    public Vector3[] bulletPos;//для дальнейшего исправления пули

    public void Init( Gameplay g, int n)
    {
        typeBuild = n;
        game = g;

        setupINs = gameObject.GetComponent<InterfaceObjSetup>();

        SetObj("Turret1");
        SetSound("turretShot");

        life = true;
        damage = 40;
        startDelay = 0; 

        bulletPos=new Vector3[2];
        rangeZone.SetActive(false);

        lineAim.SetActive(false);

        
    }
    private void SetData()
    {
        life = true;
        bullets = 10;
        timePerShot = 0;
        // Counts in sixtieths of a second, so startDelay 30 gives 0.5 s before the first shot.
        delayTime = startDelay / 60;
        preloadMode = true;
        distT = Vector3.zero;

        // The rest position is taken at each battle start, and both the return stage and
        // BreakToBack snap back to it.
        defaultPos = guns.localPosition;


        //коректировка пуль при старте
        for (int i = 0; i < 2; i++)
        {
            // Each point lies 1.1 ahead along the barrel and 0.34 to one side. For i = 0,
            // subtracting right shifts it left, and for i = 1, subtracting left shifts it right.
            // The barrel rotation is read here, so aiming must be set before StartBattle.
            bulletPos[i] = skinT.position;
            bulletPos[i] += gunBarrel.rotation * (Vector3.forward * 1.1f);
            if (i == 1)
            {
                bulletPos[i] -= gunBarrel.rotation * (Vector3.left * 0.34f);
            }
            else
            {
                bulletPos[i] -= gunBarrel.rotation * (Vector3.right * 0.34f);
            }
        }
    }
	
    public void StartBattle()//запуск
    {
        SetData();

        ManagerFunctions.use.addFunction(GameActions);
    }
    public void BreakToBack()//полостью уничтожена или продается
    {
        guns.localPosition = defaultPos;
        ManagerFunctions.use.removeFunction(GameActions);
        gameObject.SetActive(true);
    }
    public void Free()//конец раунда
    {
        //обнулений не требуюется
        Sounds.use.RemoveAudioObj(so);
        ManagerFunctions.use.removeFunction(GameActions);
    }
    
    private void GameActions()
    {
        if (preloadMode)//return preload
        {
            // timePerShot doubles as the preload timer; with a delay of 0 the first shot fires on
            // the next call.
            timePerShot += Time.deltaTime;
            if (timePerShot >= delayTime)
            {
                status = 0;
                preloadMode = false;
            }
            return;
        }



        //стартовые действия
        if (status == 0)
        {
            //поредварительно задать позиции выстрелов и вращений
            status = 1;
            game.SpawnTurretBullet(this);

            particles1.Play();
            particles2.Play();
            // CanTimeSoundFast gates the shot sound, while the particles always play.
            if (Sounds.use.CanTimeSoundFast("turretShot")) so.Play();
        }
        else if (status == 1)
        {
            // Recoil steps are per call and scaled by Time.timeScale, not Time.deltaTime, so at
            // timeScale 1 the guns move 0.02 per frame and reach 0.1 after about five frames.
            guns.Translate(0.02f * Time.timeScale * Vector3.back);
            distT += 0.02f * Time.timeScale * Vector3.back;
            if (distT.magnitude >= 0.1f)
            {
                status = 2;
                distT = Vector3.zero;
                timePerShot = 0;
            }
        }
        else if (status == 2)
        {
            timePerShot += Time.timeScale;
            // The return moves four times slower, at 0.005 per frame, which takes about twenty
            // frames at timeScale 1.
            guns.Translate(0.005f * Time.timeScale * Vector3.forward);
            distT += 0.005f * Time.timeScale * Vector3.forward;
            if (distT.magnitude >= 0.1f)
            {
                // Snapping to defaultPos removes the drift left by the stepped movement.
                guns.localPosition = defaultPos;



                distT = Vector3.zero;
                // bullets counts down from 10, so the tenth completed return stops the turret and
                // sets life to false.
                if(--bullets == 0)
                {
                    life = false;
                    ManagerFunctions.use.removeFunction(GameActions);
                    
                    game.TargetCheckTurret1();

                }
                else
                {
                    status = 0;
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
    public void SetParam(float n,int n2)
    {
        if (n2 == 1)
        {
            // Sets the barrel's world yaw to n degrees.
            gunBarrel.eulerAngles = new Vector3(0,n,0);//задает направление башни
        }
        else if(n2 == 2)
        {
            startDelay =n;//задает время перед полным запуском башни
        }
    }

    #region interface
    public string Param1
    {
        get
        {
            // The label is read back from the barrel: under 1 it shows 0° and over 358 it shows
            // 359°, which avoids an empty "#" result at 0 and a 360° label.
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
            // "0.#" keeps the leading zero below 1 s, so 30 gives "0.5 sec". At 58 the result
            // rounds to "1 sec".
            if (startDelay > 58)//0.9~1.0
            {
                return (startDelay / 60).ToString("#.#") + " sec";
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
            return gunBarrel.eulerAngles.y;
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
            // The barrel is the transform the settings panel works with.
            return gunBarrel;
        }
    }
    #endregion
}
