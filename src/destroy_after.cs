using UnityEngine;

/// <summary>
/// Destroys this object destroy_time seconds after it starts (2 by default).
/// </summary>
public class destroy_after : MonoBehaviour {
	public int destroy_time=2;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,destroy_time);
	}
}
