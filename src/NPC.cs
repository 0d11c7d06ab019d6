/*
 * Decor character whose clip anName is held on its first frame. SetMode(true) registers DoActions
 * and plays the clip, and SetMode(false) unregisters it and rewinds. SetPause acts only outside
 * build mode.
 */
using UnityEngine;

public class NPC : MonoBehaviour, InterfaceDecor {
	public string anName;
	private Gameplay game;
	private Animator an;

	private void Start() {
		an = gameObject.GetComponent<Animator>();
		// Main.game must be set before Start runs.
		game = Main.game;
		game.arrDecor.Add(gameObject.GetComponent<InterfaceDecor>());
		an.Play(anName, -1, 0);
		an.speed = 0;
	}

	public void SetMode(bool n) {
		if (n) {
			Singleton<ManagerFunctions>.use.addFunction(DoActions);
			an.speed = 1;
		} else {
			Singleton<ManagerFunctions>.use.removeFunction(DoActions);
			an.Play(anName, -1, 0);
			an.speed = 0;
		}
	}

	public void SetPause(bool n) {
		if (!game.buildMode) {
			an.speed = (n ? 0 : 1);
		}
	}

	void DoActions() {
	}
}
