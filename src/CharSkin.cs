/*
 * Holds the weapon and shield transforms of a character skin.
 */
using UnityEngine;

public class CharSkin : MonoBehaviour {
	public Transform weaponT;
	public Transform shieldT;
}
