using UnityEngine;

/// <summary>
/// Turns toward the player 10% of the remaining angle each frame, so speed depends on frame rate.
/// </summary>
public class look_at_player : MonoBehaviour {
	Transform player;
	// Use this for initialization
	void Start () {
		// Needs an object tagged "Player" in the scene, or Start throws.
		player=GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		Quaternion rot=Quaternion.LookRotation(player.position-transform.position);
		transform.rotation=Quaternion.Slerp(transform.rotation,rot,0.1f);
	}
}
