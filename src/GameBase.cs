/*
 * Keeps the battlefield's registries of placed characters and objects, split by side and by object
 * kind, and removes them on request while keeping the mission-task display in step. The Clear
 * methods walk a list, call Free on each match, drop its outline entry, lower its placement count
 * in dataS, destroy its GameObject, then refresh the cached counts, the stat slots and the slot
 * panel. The TargetCheck methods and the polling coroutines read the same lists and counters and
 * report to targetS, which marks tasks red, fails the active slot or settles a task through
 * CheckHonor. Coroutines are looked up by name in coRoutines when they stop themselves, so each
 * must be stored there under the name it later passes to StopCoroutineByName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour so it can run the polling coroutines and call Destroy on cleared
/// objects.
/// </summary>
public class GameBase : MonoBehaviour
{
    protected LayerMask PHLayer = 4096;
    [HideInInspector] public GameObject[] lightBase;
    /// <summary>
    /// Loop counters shared by many methods. A method that calls another inside its loop must use a
    /// different counter from the callee. For example, ClearZombie walks arrArmy4 with i2 and
    /// arrChars with i, while ClearData calls EraseOutline, which walks with i3.
    /// </summary>
    protected int i, i2, i3, i4, i5; 
    /// <summary>
    /// Kept equal to arrChars.Count after every character clear.
    /// </summary>
    [HideInInspector]
    public int charsOf;
    protected int choseTypeID;
    [HideInInspector]
    public StatTab statS;
    [HideInInspector]
    public MissionData dataS;
    [HideInInspector]
    public UIpanel panelS;
    [HideInInspector]
    public TargetUI targetS;
    /// <summary>
    /// Holds every character. Each army list entry is also found here by instance ID, and clearing
    /// removes it from both lists.
    /// </summary>
    [HideInInspector]
    public List<Char> arrChars = new List<Char>();
    /// <summary>
    /// Characters whose type maps to side 1 in WeaponData.unitsLocationSide; ClearUnit sends every
    /// other type to arrArmy2.
    /// </summary>
    [HideInInspector]
    public List<Char> arrArmy1 = new List<Char>();
    [HideInInspector]
    public List<Char> arrArmy2 = new List<Char>();
    /// <summary>
    /// Enemy characters. Their type is 100 plus the enemy number, so ClearEnemy(3) and
    /// TargetCheckEnemy3 both look for type 103.
    /// </summary>
    [HideInInspector]
    public List<Char> arrArmy3 = new List<Char>();
    /// <summary>
    /// Zombie characters. TargetCheckZombie treats zombies as gone only when this list and
    /// arrZombieTurret are both empty.
    /// </summary>
    [HideInInspector]
    public List<Char> arrArmy4 = new List<Char>();
    /// <summary>
    /// Kamikaze characters. ClearKamikaze removes the same index from this list and from
    /// arrKamikaze, so the two lists must stay index-aligned.
    /// </summary>
    [HideInInspector]
    public List<Char> arrArmy5 = new List<Char>();
    /// <summary>
    /// Cached list counts, refreshed after clears. TaskAlienTime reads nOfArmy3 instead of
    /// arrArmy3.Count, so it sees a change only after the cache is refreshed.
    /// </summary>
    [HideInInspector]
    public int nOfArmy1, nOfArmy2, nOfArmy3, nOfArmy4, nOfArmy5;
    [HideInInspector]
    public List<Mine> arrMine = new List<Mine>();
    protected int nOfMine;
    [HideInInspector]
    public List<Portal> arrPortal = new List<Portal>();
    [HideInInspector]
    public List<Turret1> arrTurret1 = new List<Turret1>();
    [HideInInspector]
    public List<Turret2> arrTurret2 = new List<Turret2>();
    [HideInInspector]
    public List<ZombieTurret> arrZombieTurret = new List<ZombieTurret>();
    [HideInInspector]
    public List<Tesla> arrTesla = new List<Tesla>();
    protected int nOfTesla;
    [HideInInspector]
    public List<Hypno> arrHypno = new List<Hypno>();
    [HideInInspector]
    public List<Ufo> arrUfo = new List<Ufo>();
    [HideInInspector]
    public List<Poison> arrPoison = new List<Poison>();
    protected int nOfPoison;
    [HideInInspector]
    public List<Bomb> arrBomb = new List<Bomb>();
    [HideInInspector]
    public List<HealArea> arrHealArea = new List<HealArea>();
    [HideInInspector]
    public List<SlowArea> arrSlowArea = new List<SlowArea>();
    [HideInInspector]
    public List<AirStrike> arrAirStrike = new List<AirStrike>();
    [HideInInspector]
    public List<Kamikaze> arrKamikaze = new List<Kamikaze>();
    [HideInInspector]
    public List<Worm> arrWorm = new List<Worm>();
    [HideInInspector]
    public List<Dummy> arrDummy = new List<Dummy>();
    [HideInInspector]
    public List<Firegun> arrFiregun = new List<Firegun>();
    [HideInInspector]
    public List<CrazyZone> arrCrazyZone = new List<CrazyZone>();
    [HideInInspector]
    public List<Mortar> arrMortar = new List<Mortar>();
    [HideInInspector]
    public List<Gens> arrGens = new List<Gens>();
    [HideInInspector]
    public List<Calls> arrCalls = new List<Calls>();
    [HideInInspector]
    public List<Reborn> arrReborn = new List<Reborn>();
    [HideInInspector]
    public List<OutlineObj> arrOutline = new List<OutlineObj>();
    protected List<GameObject> arrSomeObj = new List<GameObject>();
    protected List<Bullet> arrBullet = new List<Bullet>();
    protected List<ZombieBullet> arrZombieBullet = new List<ZombieBullet>();
    protected int nOfGens, nOfCalls, nOfReborn, nOfCrazy, nOfMortar, nOfHealArea, nOfSlowArea, nOfPortal,
        nOfWorm, nOfFiregun, nOfDummy, nOfHypno;
    /// <summary>
    /// Filled by CheckSetRotationArmy from the SetRotationArmy component on typeObjs, or 0 when
    /// that component is absent.
    /// </summary>
    protected float maxArmyRotation;
    protected float minArmyRotation;
    protected GameObject typeObjs;

    /// <summary>
    /// Running coroutines keyed by task name. StopCoroutineByName indexes this directly, so a
    /// missing key throws KeyNotFoundException.
    /// </summary>
    protected Dictionary<string, Coroutine> coRoutines = new Dictionary<string, Coroutine>();
    /// <summary>
    /// Start of the half-open range of unit types that ClearField passes to ClearUnit in sandbox
    /// mode; sandboxBorder2 is the excluded end.
    /// </summary>
    [HideInInspector]
    public int sandboxBorder1;
    [HideInInspector]
    public int sandboxBorder2;

    /// <summary>
    /// Only when an "Enemy1" task exists, fails the slot at targetS.idTask once no enemy of type
    /// 101 remains, including when arrArmy3 is empty. One surviving type-101 enemy returns early
    /// and leaves the task alone.
    /// </summary>
    public void TargetCheckEnemy1()
    {
        if (targetS.ExThisTask("Enemy1"))
        {
            for (i2 = 0; i2 < arrArmy3.Count; i2++)
            {
                if (arrArmy3[i2].type == 101) return;
            }
            targetS.activeSlot[targetS.idTask].SetFail();
        }
    }

    public void TargetCheckEnemy2()
    {
        if (targetS.ExThisTask("Enemy2"))
        {
            for (i2 = 0; i2 < arrArmy3.Count; i2++)
            {
                if (arrArmy3[i2].type == 102) return;
            }
            targetS.activeSlot[targetS.idTask].SetFail();
        }
    }

    /// <summary>
    /// Unlike the Enemy checks, this ignores enemy type: any enemy left keeps AlienKill from
    /// turning red.
    /// </summary>
    public void TargetCheckAliens()
    {
        if (arrArmy3.Count == 0) targetS.MarkThisTaskToRed("AlienKill");
    }

    /// <summary>
    /// A turret counts only while its life flag is true, even if it is still in the list. Both
    /// tasks turn red when no turret is alive, which includes an empty list.
    /// </summary>
    public void TargetCheckTurret1()
    {
        for (i = 0; i < arrTurret1.Count; i++)
        {
            if (arrTurret1[i].life) return;
        }
        targetS.MarkThisTaskToRed("Turret1");
        targetS.MarkThisTaskToRed("Turret1KillZombie");
    }

    /// <summary>
    /// Same pattern as the Enemy checks. The Mine task fails only when it exists and no mine has
    /// its life flag set.
    /// </summary>
    protected void TargetCheckMine()
    {
        if (targetS.ExThisTask("Mine"))
        {
            for (i = 0; i < arrMine.Count; i++)
            {
                if (arrMine[i].life) return;
            }
            targetS.activeSlot[targetS.idTask].SetFail();
        }
    }

    /// <summary>
    /// These checks count list entries, not life flags, so an entry still in the list keeps its
    /// tasks.
    /// </summary>
    protected void TargetCheckPortal()
    {
        if (arrPortal.Count == 0)
        {
            targetS.MarkThisTaskToRed("Portal");
            targetS.MarkThisTaskToRed("KillPortal");
        }
    }

    protected void TargetCheckTesla()
    {
        if (arrTesla.Count == 0) targetS.MarkThisTaskToRed("Tesla");
    }

    protected void TargetCheckHypno()
    {
        if (arrHypno.Count == 0)
        {
            targetS.MarkThisTaskToRed("Hypno");
            targetS.MarkThisTaskToRed("HypnoKill");
            targetS.MarkThisTaskToRed("HypnoZombie");
        }
    }

    protected void TargetCheckUfo()
    {
        if (arrUfo.Count == 0)
        {
            targetS.MarkThisTaskToRed("Ufo");
            targetS.MarkThisTaskToRed("PortalUfo");
            targetS.MarkThisTaskToRed("UfoZombie");
        }
    }

    /// <summary>
    /// All zombie-related tasks stay open while either a zombie character or a zombie turret
    /// remains.
    /// </summary>
    protected void TargetCheckZombie()
    {
        if (arrArmy4.Count == 0 && arrZombieTurret.Count == 0)
        {
            targetS.MarkThisTaskToRed("Zombie");
            targetS.MarkThisTaskToRed("UfoZombie");
            targetS.MarkThisTaskToRed("HypnoZombie");
            targetS.MarkThisTaskToRed("KillZombie");
            targetS.MarkThisTaskToRed("ZombieEqually");
            targetS.MarkThisTaskToRed("Turret1KillZombie");
            targetS.MarkThisTaskToRed("AlienKillZombie");
            targetS.MarkThisTaskToRed("PortalZombie");
            targetS.MarkThisTaskToRed("Side4");
            targetS.MarkThisTaskToRed("Side4More");
        }
    }

    public void TargetCheckEnemy3()
    {
        if (targetS.ExThisTask("Enemy3"))
        {
            for (i2 = 0; i2 < arrArmy3.Count; i2++)
            {
                if (arrArmy3[i2].type == 103) return;
            }
            targetS.activeSlot[targetS.idTask].SetFail();
        }
    }

    public void TargetCheckEnemy4()
    {
        if (targetS.ExThisTask("Enemy4"))
        {
            for (i2 = 0; i2 < arrArmy3.Count; i2++)
            {
                if (arrArmy3[i2].type == 104) return;
            }
            targetS.activeSlot[targetS.idTask].SetFail();
        }
    }

    public void TargetCheckEnemy5()
    {
        if (targetS.ExThisTask("Enemy5"))
        {
            for (i2 = 0; i2 < arrArmy3.Count; i2++)
            {
                if (arrArmy3[i2].type == 105) return;
            }
            targetS.activeSlot[targetS.idTask].SetFail();
        }
    }

    /// <summary>
    /// Turns red when heal areas are gone or enemies are gone, since either one empty is enough.
    /// </summary>
    protected void TargetCheckHealArea()
    {
        if (arrHealArea.Count == 0 || arrArmy3.Count == 0)
        {
            targetS.MarkThisTaskToRed("HealArea");
        }
    }

    /// <summary>
    /// Both bomb tasks turn red once no bomb has its life flag set.
    /// </summary>
    protected void TargetCheckBomb()
    {
        for (i = 0; i < arrBomb.Count; i++)
        {
            if (arrBomb[i].life) return;
        }
        targetS.MarkThisTaskToRed("Bomb");
        targetS.MarkThisTaskToRed("Bomb30sec");
    }

    protected void TargetCheckPoison()
    {
        if (arrPoison.Count == 0)
        {
            targetS.MarkThisTaskToRed("Poison");
            targetS.MarkThisTaskToRed("PoisonKill");
            targetS.MarkThisTaskToRed("KamikazePoison");
            targetS.MarkThisTaskToRed("PoisonInfect");
        }
    }

    protected void TargetCheckSlowArea()
    {
        if (arrSlowArea.Count == 0)
        {
            targetS.MarkThisTaskToRed("SlowArea");
        }
    }

    /// <summary>
    /// Turns red once no kamikaze is alive. KamikazePoison is also marked red by TargetCheckPoison,
    /// so either check can close it.
    /// </summary>
    protected void TargetCheckKamikaze()
    {
        for (i = 0; i < arrKamikaze.Count; i++)
        {
            if (arrKamikaze[i].life) return;
        }
        targetS.MarkThisTaskToRed("Kamikaze");
        targetS.MarkThisTaskToRed("KamikazePoison");
        targetS.MarkThisTaskToRed("KamikazeTime");
    }

    /// <summary>
    /// Fails the slot once every air strike reports IsEnded. An empty list skips the loop and fails
    /// at once.
    /// </summary>
    protected void TargetCheckAirStrike()
    {
        if (targetS.ExThisTask("AirStrike"))
        {
            for (i = 0; i < arrAirStrike.Count; i++)
            {
                if (!arrAirStrike[i].IsEnded()) return;
            }
            targetS.activeSlot[targetS.idTask].SetFail();
        }
    }

    /// <summary>
    /// Turret2 has a single task to mark, unlike Turret1, which marks two.
    /// </summary>
    public void TargetCheckTurret2()
    {
        for (i = 0; i < arrTurret2.Count; i++)
        {
            if (arrTurret2[i].life) return;
        }
        targetS.MarkThisTaskToRed("Turret2");
    }

    /// <summary>
    /// Runs on a character's death. n gates the coast and zombie counters, while the dead-army
    /// check and the VikingKill rule run whatever n is.
    /// </summary>
    public void CheckDeadCharActionsInZone(Char charS, bool n)
    {
        targetS.CheckDeadArmies();
        // dieOutsideCoast latches on the first death beyond z -33, so VikingKill is marked red at
        // most once per battle.
        if (!targetS.dieOutsideCoast && charS.skinT.position.z > -33f)
        {
            targetS.dieOutsideCoast = true;
            targetS.MarkThisTaskToRed("VikingKill");
        }
        if (charS.typeArmy == 1)
        {
        }
        else if (charS.typeArmy == 2)
        {
            // A side-2 kill counts as on the coast only below z -39. A death at z -36 triggers
            // neither this nor the VikingKill rule above.
            if (n && charS.skinT.position.z < -39f)
            {
                targetS.SetKilledOnCoast();
            }
        }
        else if (charS.typeArmy == 4)
        {
            if (n) targetS.SetKillZombie();
        }
    }

    /// <summary>
    /// Polls every half second after a half-second delay until the AlienTime task is settled.
    /// CheckHonor receives the battle time rounded up, so 12.1 seconds is reported as 13.
    /// </summary>
    protected IEnumerator TaskAlienTime()
    {
        yield return new WaitForSeconds(0.5f);

        while (true)
        {
            // With no aliens left, the timed task can no longer be met, so it is marked red and
            // polling stops.
            if (nOfArmy3 == 0)
            {
                targetS.MarkThisTaskToRed("AlienTime");
                StopCoroutineByName("AlienTime");
                // Yields after StopCoroutineByName so control returns to Unity, which has already
                // been told to stop this coroutine.
                yield return null;
            }
            else
            {
                // A true result from CheckHonor ends polling. A false result waits another half
                // second.
                if (targetS.CheckHonor("AlienTime", Mathf.CeilToInt(panelS.timeBattle), 0))
                {
                    StopCoroutineByName("AlienTime");
                    yield return null;
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
        }
    }

    /// <summary>
    /// Same polling scheme as TaskAlienTime, but the failure condition is that no kamikaze is
    /// alive, tested by life flag rather than by a cached count.
    /// </summary>
    protected IEnumerator TimerKamikazeTime()
    {
        yield return new WaitForSeconds(0.5f);

        while (true)
        {
            bool n = false;
            for (i = 0; i < arrKamikaze.Count; i++)
            {
                if (arrKamikaze[i].life) { n = true; break; }
            }

            if (!n)
            {
                targetS.MarkThisTaskToRed("KamikazeTime");
                StopCoroutineByName("KamikazeTime");
                yield return null;
            }
            else
            {
                if (targetS.CheckHonor("KamikazeTime", Mathf.CeilToInt(panelS.timeBattle), 0))
                {
                    StopCoroutineByName("KamikazeTime");
                    yield return null;
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
        }
    }

    /// <summary>
    /// Marks TimeStop red once battle time passes targetTimeStop. At exactly the target it is still
    /// open, so with a target of 60 the task turns red at 60.2. There is no success branch: the
    /// coroutine runs until the limit is passed or it is stopped from outside. It polls every
    /// quarter second with no initial delay.
    /// </summary>
    protected IEnumerator TaskTimeStop(int targetTimeStop)
    {
        while (true)
        {
            if (targetTimeStop < panelS.timeBattle)
            {
                targetS.MarkThisTaskToRed("TimeStop");
                StopCoroutineByName("TimeStop");
                yield return null;
            }
            else
            {
                yield return new WaitForSeconds(0.25f);
            }
        }
    }

    /// <summary>
    /// Fails as soon as targetS reports that the armies have met. Otherwise it asks CheckHonor with
    /// the rounded-up battle time every quarter second.
    /// </summary>
    protected IEnumerator TaskNotMeetTime()
    {
        while (true)
        {
            if (targetS.armyIsMeet)
            {
                targetS.MarkThisTaskToRed("NotMeetTime");
                StopCoroutineByName("NotMeetTime");
                yield return null;
            }
            else
            {
                if (targetS.CheckHonor("NotMeetTime", Mathf.CeilToInt(panelS.timeBattle), 0))
                {
                    StopCoroutineByName("NotMeetTime");
                    yield return null;
                }
                else
                {
                    yield return new WaitForSeconds(0.25f);
                }
            }

        }
    }

    /// <summary>
    /// Any alien damage fails KillNoArmy. Unlike the time-based tasks, CheckHonor here receives
    /// targetS.dead instead of the battle time.
    /// </summary>
    protected IEnumerator TimerKillNoArmy()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            if (targetS.alienDamage > 0)
            {
                targetS.MarkThisTaskToRed("KillNoArmy");
                StopCoroutineByName("KillNoArmy");
                yield return null;
            }
            else
            {
                if (targetS.CheckHonor("KillNoArmy", targetS.dead, 0))
                {
                    StopCoroutineByName("KillNoArmy");
                    yield return null;
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
        }
    }

    /// <summary>
    /// Removes all objects of the kind named by a slot. The sandbox check and the location switch
    /// are independent, so both may run for one name. A name not listed for the current location is
    /// ignored.
    /// </summary>
    public void ClearSlot(string n)
    {
        if (Main.SandBoxMode)
        {
            // Names longer than four characters that begin with "Unit" carry a unit type after the
            // prefix, so "Unit12" calls ClearUnit(12). "Unit" alone is skipped, and a non-numeric
            // suffix such as "UnitX" makes int.Parse throw.
            string prefix = n;
            if (prefix.Length > 4)
            {
                prefix = prefix.Remove(4, prefix.Length - 4);
                if (prefix == "Unit")
                {
                    ClearUnit(int.Parse(n.Remove(0, 4)));
                }
            }
        }

        if (Main.location == 1)
        {
            switch (n)
            {
                case "Enemy1": ClearEnemy(1); break;
                case "Enemy2": ClearEnemy(2); break;
                case "Mine": ClearMine(); break;
                case "Portal": ClearPortal(); break;
                case "Turret1": ClearTurret1(); break;
                case "Zombie": ClearZombie(); break;
                case "ZombieTurret": ClearZombieTurret(); break;
                case "Tesla": ClearTesla(); break;
                case "Hypno": ClearHypno(); break;
                case "Ufo": ClearUfo(); break;
            }
        }
        if (Main.location == 2)
        {
            switch (n)
            {
                case "Enemy3": ClearEnemy(3); break;
                case "Enemy4": ClearEnemy(4); break;
                case "Enemy5": ClearEnemy(5); break;
                case "Poison": ClearPoison(); break;
                case "Bomb": ClearBomb();break;
                case "HealArea": ClearHealArea(); break;
                case "SlowArea": ClearSlowArea(); break;
                case "AirStrike": ClearAirStrike(); break;
                case "Kamikaze": ClearKamikaze(); break;
                case "Turret2": ClearTurret2(); break;
            }
        }
        if (Main.location == 3)
        {
            switch (n)
            {
                case "Enemy6": ClearEnemy(6); break;
                case "Enemy7": ClearEnemy(7); break;
                case "Worm": ClearWorm(); break;
                case "Dummy": ClearDummy(); break;
                case "Firegun": ClearFiregun(); break;
                case "CrazyZone": ClearCrazyZone(); break;
                case "Mortar": ClearMortar(); break;
                case "Gens": ClearGens(); break;
                case "Calls": ClearCalls(); break;
                case "Reborn": ClearReborn(); break;
            }
        }
    }

    /// <summary>
    /// Clears the sandbox unit range, then every kind belonging to the current location. It then
    /// resets dataS and refreshes the panel once more after the per-kind refreshes.
    /// </summary>
    public void ClearField()
    {
        if (Main.SandBoxMode)
        {
            for (int j = sandboxBorder1; j < sandboxBorder2; j++)
            {
                ClearUnit(j);
            }
        }
        if (Main.location == 1)
        {
            ClearEnemy(1);
            ClearEnemy(2);
            ClearMine();
            ClearPortal();
            ClearTurret1();
            ClearZombie();
            ClearZombieTurret();
            ClearTesla();
            ClearHypno();
            ClearUfo();
        }
        if (Main.location == 2)
        {
            ClearPoison();
            ClearBomb();
            ClearAirStrike();
            ClearTurret2();
            ClearKamikaze();
            ClearEnemy(3);
            ClearEnemy(4);
            ClearEnemy(5);
            ClearHealArea();
            ClearSlowArea();
        }
        if (Main.location == 3)
        {
            ClearEnemy(6);
            ClearEnemy(7);
            ClearWorm();
            ClearDummy();
            ClearFiregun();
            ClearCrazyZone();
            ClearMortar();
            ClearGens();
            ClearCalls();
            ClearReborn();
        }

        dataS.ClearField();
        panelS.RefreshSlotsData();
    }

    /// <summary>
    /// Shared pattern for the single-kind clears. The defaults clear everything; with removeAll
    /// false, only the entry whose GameObject instance ID equals removedID goes. Free runs before
    /// ClearData destroys the object. RemoveAt is followed by i-- so the next entry is not skipped:
    /// removing A from [A, B] at index 0 sets i to -1, and the increment brings it back to 0, which
    /// is now B.
    /// </summary>
    protected void ClearMine(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrMine.Count; i++)
        {
            if (removeAll || removedID == arrMine[i].gameObject.GetInstanceID())
            {
                arrMine[i].Free();
                ClearData(arrMine[i]);
                arrMine.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearPortal(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrPortal.Count; i++)
        {
            if (removeAll || removedID == arrPortal[i].gameObject.GetInstanceID())
            {
                arrPortal[i].Free();
                ClearData(arrPortal[i]);
                arrPortal.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearTurret1(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrTurret1.Count; i++)
        {
            if (removeAll || removedID == arrTurret1[i].gameObject.GetInstanceID())
            {
                arrTurret1[i].Free();
                ClearData(arrTurret1[i]);
                arrTurret1.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }

    /// <summary>
    /// Each matching zombie is looked up in arrChars by instance ID, and both entries are removed
    /// together. An arrArmy4 entry with no match in arrChars is left in place. The break leaves the
    /// inner loop because the outer index i2 has just been stepped back.
    /// </summary>
    protected void ClearZombie(int removedID = 0, bool removeAll = true)
    {
        for (i2 = 0; i2 < arrArmy4.Count; i2++)
        {
            int ID = arrArmy4[i2].gameObject.GetInstanceID();
            if (removeAll || removedID == ID)
            {
                for (i = 0; i < arrChars.Count; i++)
                {
                    if (arrChars[i].gameObject.GetInstanceID() == ID)
                    {
                        arrChars[i].Free();
                        ClearData(arrArmy4[i2]);
                        arrChars.RemoveAt(i);
                        arrArmy4.RemoveAt(i2);
                        i2--;
                        break;
                    }
                }
            }
        }
        // Recomputes the cached counts from the lists, then updates the zombie stat slot, which
        // depends on nOfArmy4 being current.
        charsOf = arrChars.Count;
        nOfArmy4 = arrArmy4.Count;
        CheckZombieSlot();
        panelS.RefreshSlotsData();
    }
    protected void ClearZombieTurret(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrZombieTurret.Count; i++)
        {
            if (removeAll || removedID == arrZombieTurret[i].gameObject.GetInstanceID())
            {
                arrZombieTurret[i].Free();
                ClearData(arrZombieTurret[i]);
                arrZombieTurret.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearTesla(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrTesla.Count; i++)
        {
            if (removeAll || removedID == arrTesla[i].gameObject.GetInstanceID())
            {
                arrTesla[i].Free();
                ClearData(arrTesla[i]);
                arrTesla.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearHypno(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrHypno.Count; i++)
        {
            if (removeAll || removedID == arrHypno[i].gameObject.GetInstanceID())
            {
                arrHypno[i].Free();
                ClearData(arrHypno[i]);
                arrHypno.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearUfo(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrUfo.Count; i++)
        {
            if (removeAll || removedID == arrUfo[i].gameObject.GetInstanceID())
            {
                arrUfo[i].Free();
                ClearData(arrUfo[i]);
                arrUfo.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearPoison(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrPoison.Count; i++)
        {
            if (removeAll || removedID == arrPoison[i].gameObject.GetInstanceID())
            {
                arrPoison[i].Free();
                ClearData(arrPoison[i]);
                arrPoison.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearBomb(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrBomb.Count; i++)
        {
            if (removeAll || removedID == arrBomb[i].gameObject.GetInstanceID())
            {
                arrBomb[i].Free();
                ClearData(arrBomb[i]);
                arrBomb.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    /// <summary>
    /// Heal areas get no Free call; removal is ClearData alone. The same holds for ClearSlowArea.
    /// </summary>
    protected void ClearHealArea(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrHealArea.Count; i++)
        {
            if (removeAll || removedID == arrHealArea[i].gameObject.GetInstanceID())
            {
                ClearData(arrHealArea[i]);
                arrHealArea.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearSlowArea(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrSlowArea.Count; i++)
        {
            if (removeAll || removedID == arrSlowArea[i].gameObject.GetInstanceID())
            {
                ClearData(arrSlowArea[i]);
                arrSlowArea.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearTurret2(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrTurret2.Count; i++)
        {
            if (removeAll || removedID == arrTurret2[i].gameObject.GetInstanceID())
            {
                arrTurret2[i].Free();
                ClearData(arrTurret2[i]);
                arrTurret2.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearAirStrike(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrAirStrike.Count; i++)
        {
            if (removeAll || removedID == arrAirStrike[i].gameObject.GetInstanceID())
            {
                arrAirStrike[i].Free();
                ClearData(arrAirStrike[i]);
                arrAirStrike.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    /// <summary>
    /// Kamikaze characters are freed through their Kamikaze component with FreeKamikaze and then
    /// Free, not through Char.Free. arrKamikaze is removed at index i2, which assumes it lines up
    /// with arrArmy5. No stat slot is updated here, only the cached counts and the panel.
    /// </summary>
    protected void ClearKamikaze(int removedID = 0, bool removeAll = true)
    {
        for (i2 = 0; i2 < arrArmy5.Count; i2++)
        {
            int ID = arrArmy5[i2].gameObject.GetInstanceID();
            if (removeAll || removedID == ID)
            {
                for (i = 0; i < arrChars.Count; i++)
                {
                    if (arrChars[i].gameObject.GetInstanceID() == ID)
                    {
                        arrChars[i].gameObject.GetComponent<Kamikaze>().FreeKamikaze();
                        arrChars[i].gameObject.GetComponent<Kamikaze>().Free();
                        ClearData(arrArmy5[i2]);
                        arrChars.RemoveAt(i);
                        arrArmy5.RemoveAt(i2);
                        arrKamikaze.RemoveAt(i2);
                        i2--;
                        break;
                    }
                }
            }
        }
        charsOf = arrChars.Count;
        nOfArmy5 = arrArmy5.Count;
        panelS.RefreshSlotsData();
    }
    protected void ClearWorm(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrWorm.Count; i++)
        {
            if (removeAll || removedID == arrWorm[i].gameObject.GetInstanceID())
            {
                arrWorm[i].Free();
                ClearData(arrWorm[i]);
                arrWorm.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearDummy(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrDummy.Count; i++)
        {
            if (removeAll || removedID == arrDummy[i].gameObject.GetInstanceID())
            {
                arrDummy[i].Free();
                ClearData(arrDummy[i]);
                arrDummy.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearFiregun(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrFiregun.Count; i++)
        {
            if (removeAll || removedID == arrFiregun[i].gameObject.GetInstanceID())
            {
                arrFiregun[i].Free();
                ClearData(arrFiregun[i]);
                arrFiregun.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearCrazyZone(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrCrazyZone.Count; i++)
        {
            if (removeAll || removedID == arrCrazyZone[i].gameObject.GetInstanceID())
            {
                arrCrazyZone[i].Free();
                ClearData(arrCrazyZone[i]);
                arrCrazyZone.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearMortar(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrMortar.Count; i++)
        {
            if (removeAll || removedID == arrMortar[i].gameObject.GetInstanceID())
            {
                arrMortar[i].Free();
                ClearData(arrMortar[i]);
                arrMortar.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearGens(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrGens.Count; i++)
        {
            if (removeAll || removedID == arrGens[i].gameObject.GetInstanceID())
            {
                arrGens[i].Free();
                ClearData(arrGens[i]);
                arrGens.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearCalls(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrCalls.Count; i++)
        {
            if (removeAll || removedID == arrCalls[i].gameObject.GetInstanceID())
            {
                arrCalls[i].Free();
                ClearData(arrCalls[i]);
                arrCalls.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }
    protected void ClearReborn(int removedID = 0, bool removeAll = true)
    {
        for (i = 0; i < arrReborn.Count; i++)
        {
            if (removeAll || removedID == arrReborn[i].gameObject.GetInstanceID())
            {
                arrReborn[i].Free();
                ClearData(arrReborn[i]);
                arrReborn.RemoveAt(i);
                i--;
            }
        }
        panelS.RefreshSlotsData();
    }

    /// <summary>
    /// Converts the enemy number to the character type by adding 100, so ClearEnemy(4) matches type
    /// 104. Only enemies of that type are considered, even when removeAll is true, and each is
    /// removed from both arrArmy3 and arrChars.
    /// </summary>
    protected void ClearEnemy(int typeEnemyID, int removedID = 0, bool removeAll = true)
    {
        typeEnemyID += 100;
        for (i2 = 0; i2 < arrArmy3.Count; i2++)
        {
            if (arrArmy3[i2].type == typeEnemyID)
            {
                int ID = arrArmy3[i2].gameObject.GetInstanceID();
                if (removeAll || removedID == ID)
                {
                    for (i = 0; i < arrChars.Count; i++)
                    {
                        if (arrChars[i].gameObject.GetInstanceID() == ID)
                        {
                            arrChars[i].Free();
                            ClearData(arrArmy3[i2]);
                            arrChars.RemoveAt(i);
                            arrArmy3.RemoveAt(i2);
                            i2--;
                            break;
                        }
                    }
                }
            }
        }
        UpdateAfterClearArmyAliens();
    }

    /// <summary>
    /// WeaponData.unitsLocationSide chooses the list: side 1 searches arrArmy1, and any other value
    /// searches arrArmy2. Only entries whose type equals typeUnit are candidates.
    /// </summary>
    protected void ClearUnit(int typeUnit, int removedID = 0, bool removeAll = true)
    {

        if (WeaponData.unitsLocationSide[typeUnit] == 1)
        {
            for (i2 = 0; i2 < arrArmy1.Count; i2++)
            {
                if (arrArmy1[i2].type == typeUnit)
                {
                    int ID = arrArmy1[i2].gameObject.GetInstanceID();
                    if (removeAll || removedID == ID)
                    {
                        for (i = 0; i < arrChars.Count; i++)
                        {
                            if (arrChars[i].gameObject.GetInstanceID() == ID)
                            {
                                arrChars[i].Free();
                                ClearData(arrArmy1[i2]);
                                arrChars.RemoveAt(i);
                                arrArmy1.RemoveAt(i2);
                                i2--;
                                break;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            for (i2 = 0; i2 < arrArmy2.Count; i2++)
            {
                if (arrArmy2[i2].type == typeUnit)
                {
                    int ID = arrArmy2[i2].gameObject.GetInstanceID();
                    if (removeAll || removedID == ID)
                    {
                        for (i = 0; i < arrChars.Count; i++)
                        {
                            if (arrChars[i].gameObject.GetInstanceID() == ID)
                            {
                                arrChars[i].Free();
                                ClearData(arrArmy2[i2]);
                                arrChars.RemoveAt(i);
                                arrArmy2.RemoveAt(i2);
                                i2--;
                                break;
                            }
                        }
                    }
                }
            }
        }
        // Both side counts are refreshed and written to stat slots 0 and 1 whichever list was
        // changed.
        charsOf = arrChars.Count;
        nOfArmy1 = arrArmy1.Count;
        nOfArmy2 = arrArmy2.Count;
        statS.SetData(0, nOfArmy1);
        statS.SetData(1, nOfArmy2);
        panelS.RefreshSlotsData();
    }

    /// <summary>
    /// Removes only the first outline entry whose object ID matches nID, then returns.
    /// </summary>
    private void EraseOutline(int nID)
    {
        for (i3 = 0; i3 < arrOutline.Count; i3++)
        {
            if (arrOutline[i3].GetObjID() == nID)
            {
                arrOutline.RemoveAt(i3);
                return;
            }
        }
    }

    /// <summary>
    /// Common tail of every clear. It drops the outline, maps the object's name ID through
    /// dataS.unitsTitles to an index, lowers that placement count in dataS.units by one and
    /// destroys the GameObject. It uses the shared field choseTypeID as scratch.
    /// </summary>
    private void ClearData(BuildUnit bUnit)
    {
        EraseOutline(bUnit.gameObject.GetInstanceID());
        choseTypeID = dataS.unitsTitles[bUnit.objNameID];
        dataS.units[choseTypeID]--;
        Destroy(bUnit.gameObject);
    }

    /// <summary>
    /// Stat slot 3 shows the zombie count and is shown in zombie mode only while at least one
    /// zombie remains.
    /// </summary>
    public void CheckZombieSlot()
    {
        if (nOfArmy4 > 0)
        {
            statS.SetModeZombie(true);
            statS.SetData(3, nOfArmy4);
        }
        else statS.SetModeZombie(false);
    }

    /// <summary>
    /// Deactivates every object in lightBase; a null array throws here.
    /// </summary>
    protected void ClearLight()
    {
        for (i = 0; i < lightBase.Length; i++)
        {
            lightBase[i].SetActive(false);
        }
    }


    /// <summary>
    /// Stops the coroutine stored under n and forgets it, so the same name can be started and
    /// stored again.
    /// </summary>
    protected void StopCoroutineByName(string n)
    {
        StopCoroutine(coRoutines[n]);
        coRoutines.Remove(n);
    }

    /// <summary>
    /// Refreshes the enemy count and writes it to stat slot 2. Slots 0 to 3 hold the counts of
    /// armies 1 to 4 in this class.
    /// </summary>
    private void UpdateAfterClearArmyAliens()
    {
        charsOf = arrChars.Count;
        nOfArmy3 = arrArmy3.Count;
        statS.SetData(2, nOfArmy3);
        panelS.RefreshSlotsData();
    }

    /// <summary>
    /// Reads the rotation limits from typeObjs, which must already be assigned. When it lacks a
    /// SetRotationArmy component, both limits fall back to 0.
    /// </summary>
    protected void CheckSetRotationArmy()
    {
        if (Main.HasComponent<SetRotationArmy>(typeObjs))
        {
            maxArmyRotation = typeObjs.GetComponent<SetRotationArmy>().maxR;
            minArmyRotation = typeObjs.GetComponent<SetRotationArmy>().minR;
        }
        else
        {
            maxArmyRotation = 0f;
            minArmyRotation = 0f;
        }
    }
}
