using UnityEngine;

/// <summary>
/// Sleeps under the field in battle. Gameplay.WormRuntime hands it the first unit that comes
/// near; it pulls the unit under in 1 s and sleeps again 2 s later.
/// </summary>
public class Worm : BuildUnit
{
	[HideInInspector] public bool isSleep;
	Char charS;
	float t;

	public void Init(int n)
	{
		typeBuild = n;
		life = true;
		SetObj("Worm");
	}

	public void StartBattle()
	{
		isSleep = true;
	}

	public void ToAttack(Char c)
	{
		isSleep = false;
		charS = c;
		t = 0;
		Singleton<ManagerFunctions>.use.addFunction(new ManagerFunctions.myMethod(GameActions));
	}

	void GameActions()
	{
		t += Time.deltaTime;
		if (t < 1f) charS.skinT.position -= Vector3.up * (2f * Time.deltaTime);
		else charS.gameObject.SetActive(false);

		if (t > 3f)
		{
			isSleep = true;
			Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(GameActions));
		}
	}

	public void BreakToBack()
	{
		isSleep = false;
		Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(GameActions));
	}

	public void Free()
	{
		Singleton<ManagerFunctions>.use.removeFunction(new ManagerFunctions.myMethod(GameActions));
	}
}
