// The start: does Unity's part when the game is launched. It makes the first scene's object (Preloader and
// the ChangeFont it asks its own object for), runs frames until the game asks for its next scene, and prints
// what the game did.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		GameObject n = new GameObject();
		n.name = "Preloader";
		n.AddComponent<ChangeFont>();
		n.AddComponent<Preloader>();
		for (int i = 0; i < 100 && Engine.scene == null; i++)
		{
			Engine.Frame();
		}
		Console.WriteLine("scene: " + Engine.scene);
		Console.WriteLine("language: " + global::Main.typeLanguage);
		Console.WriteLine("data folder: " + Application.persistentDataPath);
	}
}
