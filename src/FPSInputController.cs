using UnityEngine;

public class FPSInputController : MonoBehaviour {
	/// <summary>
	/// True once the player has shot in this level; the animals wake on it.
	/// </summary>
	public static bool isShot;
}
