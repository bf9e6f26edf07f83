using UnityEngine;

/// <summary>
/// Detaches from the parent at start so the object no longer follows the parent's movement.
/// </summary>
public class disbale_parent : MonoBehaviour {
	// Use this for initialization
	void Start () {
		transform.parent=null;
	}
}
