using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part around each test: a new engine, a data folder of its own and the game's statics as at launch.
public static class Host
{
	static StringWriter err = new StringWriter();

	// What the game printed to stderr since Fresh: the exceptions the frames caught.
	public static string Errors => err.ToString();

	public static string Fresh()
	{
		Console.SetError(err = new StringWriter());
		Engine.Reset();
		Main.managerDone = false;
		Main.SandBoxMode = false;
		Main.shipFly = false;
		Main.location = 1;
		Main.locationArmy = 1;
		Main.locationLight = 0;
		string n = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", n);
		return n;
	}

	// The first scene as Unity opens it: an object with Preloader and ChangeFont; frames until a scene is asked for.
	public static string Launch()
	{
		Engine.Reset();
		Main.managerDone = false;
		GameObject n = new GameObject();
		n.AddComponent<ChangeFont>();
		n.AddComponent<Preloader>();
		for (int i = 0; i < 10 && Engine.scene == null; i++) Engine.Frame();
		return Engine.scene;
	}
}
