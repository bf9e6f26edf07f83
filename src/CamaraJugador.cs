using UnityEngine;

/// <summary>
/// The in-game camera; sensitivity is its aim sensitivity.
/// </summary>
public class CamaraJugador : MonoBehaviour {
	public static float sensitivity = 0.5f;
}
