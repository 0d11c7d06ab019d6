using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A soldier, alien or zombie. In battle it runs GameActions every frame: it takes the enemy
/// Gameplay.GetTarget gives, walks to it with its NavMeshAgent and hits or shoots it once it is
/// within shotDist. BreakToBack puts it back where it was built.
/// </summary>
public class Char : BuildUnit
{
	protected class AnNames
	{
		public string idleAn, runAn, attackAn, winAn;
	}

	[HideInInspector] public int type, typeArmy, myID, hp1, hp2, attackPower;
	[HideInInspector] public float shotDist;
	[HideInInspector] public bool melee, shotMode, goMode, isAlien, isZombie, isZombieSpawnInBattle, mutationMode, hypnoMode,
		isPoisoned, isCrazy, isCrazyFlag, isGens, isReborned, isTeleported, isDummy;
	protected Gameplay game;
	protected NavMeshAgent agent;
	protected NavMeshPath path;
	protected Transform enemyT;
	protected Char charTarget;
	protected AnNames anNames;
	protected bool isPoisonedFlag;
	protected float updatePosDestination;
	static readonly string[] SHOTS = { "", "BulletChar", "Arrow", "Grenade" }, ANS = { "Sword", "Rifle", "Bow", "Grenade" };
	Animator an;
	AlienMaterialSkin alienSkin;
	InterfaceBullets shotS;
	BoomHero boomS;
	Transform boomPool;
	Quaternion startRot;
	int deadMode;
	float speed, timeShot, poisonT, hypnoT, stateT;
	bool isSlow, byPoison, boomUsed;

	public void Init(Gameplay g, int t, int tA, int id, Transform boomHeroesPool, Transform objHeroesPool, float rotation, bool isUnit)
	{
		game = g;
		type = t;
		typeArmy = tA;
		myID = id;
		life = true;

		// Keeps the id the caller has just set.
		SetObj(objNameID);
		skinT.Rotate(Vector3.up * rotation);
		startRot = skinT.rotation;

		float[] d = CharData.Get(type);
		hp2 = (int)d[0];
		hp1 = hp2;
		attackPower = (int)d[1];
		shotDist = d[2];
		speed = d[3];
		int k = (int)d[4];
		melee = k == 0;
		isAlien = type > 100 && type < 200;
		isZombie = type == 200;

		agent = GetComponent<NavMeshAgent>();
		agent.speed = speed;
		path = new NavMeshPath();

		an = skin.GetComponent<Animator>();
		alienSkin = skin.GetComponent<AlienMaterialSkin>();
		string a = isZombie ? "Zombie" : ANS[k];
		anNames = new AnNames { idleAn = a + "Idle", runAn = a + "Run", attackAn = a + "Attack", winAn = a + "Win" };
		an.Play(anNames.idleAn);

		// Units of the army prefabs carry their models already; sandbox units and aliens are
		// built on the plain Enemy prefab.
		if (isUnit || isAlien)
		{
			CharSkin cs = skin.GetComponent<CharSkin>();
			if (CharData.ExWeapon(type)) Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/Weapons/weapon" + type), cs.weaponT, false);
			if (CharData.ExShield(type)) Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/Shields/shield" + type), cs.shieldT, false);
		}

		if (k > 0)
		{
			GameObject ns = Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/" + SHOTS[k]), objHeroesPool, false) as GameObject;
			shotS = ns.GetComponent<InterfaceBullets>();
			if (shotS is BulletChar b) b.Init(g, 0.5f, this);
			else if (shotS is Arrow ar) ar.Init(g, typeArmy, attackPower);
			else ((Grenade)shotS).Init(g);
		}

		boomPool = boomHeroesPool;
		CreateBoom();
	}

	void CreateBoom()
	{
		boomS = (Instantiate(Resources.Load("Prefabs/ObjGame/Heroes/BoomHero"), boomPool, false) as GameObject).GetComponent<BoomHero>();
		boomUsed = false;
	}

	// BoomHero.Init takes parts off for good, so a used one is replaced.
	void ResetBoom()
	{
		if (boomUsed && boomS != null)
		{
			Destroy(boomS.gameObject);
			CreateBoom();
		}
	}

	void SetRun(bool n)
	{
		// addFunction registers a function once, so starting twice is harmless.
		if (n) ManagerFunctions.use.addFunction(new ManagerFunctions.myMethod(GameActions));
		else ManagerFunctions.use.removeFunction(new ManagerFunctions.myMethod(GameActions));
	}

	public void ReSpawn(bool n)
	{
		if (n)
		{
			goMode = false;
			shotMode = false;
			timeShot = 0;
			updatePosDestination = 0;
			agent.isStopped = false;
		}
		// The kamikaze runs its own GameActions.
		else if (type != 201) SetRun(true);
	}

	void GameActions()
	{
		float dt = Time.deltaTime;
		if (!life)
		{
			// The body parts fly for 3 s; a unit taken by the ufo rises as long, then hides.
			if (deadMode == 1) skinT.position += Vector3.up * (8f * dt);
			if ((stateT -= dt) < 0)
			{
				if (boomUsed) boomS.DisableRigidbody();
				if (deadMode == 1) gameObject.SetActive(false);
				SetRun(false);
			}
			return;
		}

		if (mutationMode)
		{
			if ((stateT -= dt) < 0) mutationMode = false;
			return;
		}

		if (isPoisoned && (poisonT -= dt) < 0)
		{
			poisonT = 1f;
			game.EffectPoison(skinT.position);
			byPoison = true;
			SetDamage(4, true);
			byPoison = false;
			if (!life) return;
		}

		if (hypnoMode)
		{
			if ((hypnoT -= dt) >= 0) return;
			hypnoMode = false;
		}

		if (isCrazy)
		{
			if ((stateT -= dt) < 0)
			{
				isCrazy = false;
				goMode = false;
			}
			else if (agent.remainingDistance < 1f) agent.SetDestination(game.GetCrazyZonePoint());
			return;
		}

		timeShot -= dt;
		if (goMode && !charTarget.life)
		{
			goMode = false;
			shotMode = false;
			agent.ResetPath();
			SetAnCross(anNames.idleAn, 0.3f);
		}

		if (!goMode)
		{
			if (!game.GetTarget(skinT.position, typeArmy)) return;
			SetEnemy(game.findCharS);
			SetAnCross(anNames.runAn, 0.3f);
		}

		if (!pathComplete())
		{
			if (shotMode)
			{
				shotMode = false;
				SetAnCross(anNames.runAn, 0.3f);
			}
			// The path to the moving target is renewed at most 5 times a second.
			if ((updatePosDestination -= dt) < 0)
			{
				updatePosDestination = 0.2f;
				agent.isStopped = false;
				agent.SetDestination(enemyT.position);
			}
		}
		else
		{
			if (!shotMode)
			{
				shotMode = true;
				agent.ResetPath();
				if (typeArmy + charTarget.typeArmy == 3) game.targetS.SetArmyMeet();
			}
			skinT.LookAt(new Vector3(enemyT.position.x, skinT.position.y, enemyT.position.z));
			if (timeShot < 0) Attack();
		}
	}

	void Attack()
	{
		timeShot = melee ? 1f : 1.5f;
		an.Play(anNames.attackAn);
		if (melee)
		{
			charTarget.SetDamage(attackPower, isAlien);
			if (!charTarget.life) DamageM();
		}
		else if (shotS is BulletChar b) b.Spawn(skinT.position, skinT.rotation);
		else if (shotS is Arrow a) a.SetShot(skinT.position, enemyT.position, charTarget.shotMode);
		else
		{
			// A grenade falls back to the ground after about 1.05 s and starts 0.7 ahead.
			timeShot = 2.5f;
			((Grenade)shotS).Spawn(skinT.position, skinT.eulerAngles.y, (Vector3.Distance(skinT.position, enemyT.position) - 0.7f) / 1.05f);
		}
	}

	protected void SetEnemy(Char c)
	{
		charTarget = c;
		enemyT = c.skinT;
		goMode = true;
		shotMode = false;
		updatePosDestination = 0.2f;
		agent.isStopped = false;
		agent.SetDestination(enemyT.position);
	}

	protected void SetAnCross(string a, float t)
	{
		an.CrossFadeInFixedTime(a, t);
	}

	// The target is within reach.
	protected bool pathComplete()
	{
		return Vector3.Distance(skinT.position, enemyT.position) <= shotDist;
	}

	/// <summary>
	/// life is false on return when the damage kills. n tells whether the death counts as a kill.
	/// </summary>
	public void SetDamage(int d, bool n)
	{
		if (!life) return;
		hp1 -= d;
		if (isDummy)
		{
			life = hp1 > 0;
			return;
		}
		game.AddBlood(skinT.position, isAlien);
		if (hp1 <= 0) Death(n, 0);
	}

	// mode 0: torn apart, 1: taken by the ufo, 2: hidden at once, 3: left to the worm
	void Death(bool n, int mode)
	{
		if (!life) return;
		life = false;
		goMode = false;
		shotMode = false;
		deadMode = mode;
		stateT = 3f;
		agent.ResetPath();

		game.RemoveChar(typeArmy < 3 ? myID : gameObject.GetInstanceID(), typeArmy);
		game.CheckDeadCharActionsInZone(this, n);
		TargetUI t = game.targetS;
		if (typeArmy < 3)
		{
			t.SetDead();
			if (isTeleported && !n) t.SetPortalKill();
		}
		if (byPoison) t.SetPoison();
		else if (isPoisoned) t.SetPoisonKill();
		if (hypnoMode) t.SetHypnoKill();
		if (isSlow) t.SetSlowAreaKill();
		if (isGens && type != 108) game.fieldS.MutationToGens(skinT);

		if (mode == 0 && type != 201)
		{
			boomS.transform.position = skinT.position;
			boomS.transform.rotation = skinT.rotation;
			boomS.gameObject.SetActive(true);
			boomS.Init(type);
			boomUsed = true;
		}
		if (mode == 0 || mode == 2) gameObject.SetActive(false);
	}

	/// <summary>
	/// Kill credit: this unit's blow or bullet has just killed.
	/// </summary>
	public void DamageM()
	{
		TargetUI t = game.targetS;
		if (!isAlien) return;
		t.SetAlienDamage();
		switch (type)
		{
			case 101: t.SetAlienDamageType1(); break;
			case 102: t.SetAlienDamageType2(); break;
			case 103: t.SetAlienDamageType3(); break;
			case 104: t.SetAlienDamageType4(); break;
			case 105: t.SetAlienDamageType5(); break;
		}
		if (charTarget.isZombie) t.SetAlienKillZombie();
		// Every kill makes the alien glow brighter.
		if (alienSkin != null) alienSkin.SetNextLevel();
	}

	public void DisableChar()
	{
		Death(true, 2);
	}

	public void SetToWorm()
	{
		Death(true, 3);
	}

	public void SetUfo()
	{
		Death(true, 1);
	}

	public void SetWarp()
	{
		isTeleported = true;
		updatePosDestination = 0;
	}

	/// <summary>
	/// 1: a zombie made from a unit, 2: a gens mutant. Both appear in battle, stand still while they
	/// mutate, then fight.
	/// </summary>
	public void SetToZombie(int n)
	{
		isZombie = n == 1;
		isZombieSpawnInBattle = true;
		mutationMode = true;
		stateT = 1.5f;
		ReSpawn(true);
		ReSpawn(false);
	}

	public void SetToCalls()
	{
		isZombieSpawnInBattle = true;
		ReSpawn(true);
		ReSpawn(false);
	}

	public void SetHypno()
	{
		// The unit stands still for 5 s, open to the other side's attacks.
		hypnoMode = true;
		hypnoT = 5f;
		goMode = false;
		shotMode = false;
		agent.ResetPath();
		SetAnCross(anNames.idleAn, 0.3f);
	}

	public void SetPoison()
	{
		isPoisoned = true;
		isPoisonedFlag = true;
		poisonT = 1f;
	}

	public void SetHeal(int n)
	{
		if (n > hp2 - hp1) n = hp2 - hp1;
		hp1 += n;
		game.targetS.SetHealArea(n);
	}

	public void SetSlow(bool n)
	{
		isSlow = n;
		agent.speed = n ? speed * 0.5f : speed;
	}

	// It wanders between the crazy-zone points for 5 s.
	public void SetCrazy()
	{
		isCrazy = true;
		isCrazyFlag = true;
		stateT = 5f;
		goMode = false;
		shotMode = false;
		agent.isStopped = false;
		agent.SetDestination(game.GetCrazyZonePoint());
		SetAnCross(anNames.runAn, 0.3f);
	}

	public void SetGens()
	{
		isGens = true;
	}

	public void SetDisturb(Char dummyChar)
	{
		SetEnemy(dummyChar);
		SetAnCross(anNames.runAn, 0.3f);
	}

	public void SetWin()
	{
		SetRun(false);
		agent.ResetPath();
		SetAnCross(anNames.winAn, 0.3f);
	}

	public void SetPause(bool isPause, bool buildMode)
	{
		if (life && !buildMode) agent.isStopped = isPause;
		an.speed = isPause ? 0 : 1;
	}

	public void Reborn(Vector3 p)
	{
		isReborned = true;
		life = true;
		hp1 = hp2;
		gameObject.SetActive(true);
		skinT.position = p;
		ResetBoom();
		an.Play(anNames.idleAn);
		ReSpawn(true);
		ReSpawn(false);
	}

	public void BreakToBack()
	{
		SetRun(false);
		life = true;
		hp1 = hp2;
		goMode = shotMode = hypnoMode = isPoisoned = isPoisonedFlag = isCrazy = isCrazyFlag = isGens = isReborned = isTeleported = mutationMode = false;
		gameObject.SetActive(true);
		SetSlow(false);
		agent.ResetPath();
		skinT.position = pos;
		skinT.rotation = startRot;
		// A grenade still in the air would otherwise land in build mode.
		if (shotS != null) shotS.BreakObj();
		if (alienSkin != null) alienSkin.BreakEm();
		ResetBoom();
		an.speed = 1;
		an.Play(anNames.idleAn);
	}

	public void Free()
	{
		SetRun(false);
		if (so != null) Sounds.use.RemoveAudioObj(so);
		if (shotS != null) Destroy(((Component)shotS).gameObject);
		if (boomS != null) Destroy(boomS.gameObject);
		shotS = null;
		boomS = null;
	}
}
