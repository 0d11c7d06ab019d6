/*
 * Drops one air-strike bomb. Init places it 70 units above the target, turned to the strike angle,
 * and registers ActionsBomb to run each frame. The bomb falls and drifts forward until it drops
 * below the ground level, then reports the hit to the game and hides itself.
 */
using UnityEngine;

public class AirStrikeBomb : MonoBehaviour {
	[SerializeField]
	private Transform bombMain;
	[SerializeField]
	private Transform bombChild;
	private float gravityPower;
	private Gameplay game;
	private float posTouchGround;
	public bool life;
	private AirStrike airS;

	public void Init(AirStrike aS, Gameplay g, Vector3 posD, float angleD, int n) {
		game = g;
		airS = aS;
		gravityPower = 20;
		Singleton<ManagerFunctions>.use.addFunction(ActionsBomb);
		bombMain.position = new Vector3(posD.x, (posD.y + 70), posD.z);
		bombMain.eulerAngles = new Vector3(0, angleD, 0);
		bombMain.Translate(Vector3.back * 21);
		// Net offset along the heading is n*5-21, so with n = 2 the bomb starts 11 units behind
		// the target and lands near it.
		bombMain.Translate(Vector3.forward * (n * 5));
		life = true;
		posTouchGround = posD.y + 2;
	}

	void ActionsBomb() {
		float dt = Time.deltaTime;
		bombChild.Rotate(Vector3.forward * (dt * 60));
		// Fall speed starts at 20 and grows by 7.5 per second.
		gravityPower += 7.5f * dt;
		bombMain.Translate(Vector3.down * (gravityPower * (dt * 0.6f)));
		bombMain.Translate(Vector3.forward * (dt * 6));
		// The ground level is 2 units above the target's height.
		if (bombMain.position.y < posTouchGround) {
			airS.SoundBoom();
			life = false;
			game.ActionAirStrike(bombMain.position);
			Singleton<ManagerFunctions>.use.removeFunction(ActionsBomb);
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The bomb is unregistered first, so the manager stops calling ActionsBomb once the object is
	/// destroyed.
	/// </summary>
	public void Free() {
		Singleton<ManagerFunctions>.use.removeFunction(ActionsBomb);
		Destroy(gameObject);
	}
}
