using UnityEngine;

/// <summary>
/// The attack points that position_distributor hands out.
/// </summary>
public class dest_positions : MonoBehaviour {
	public Transform[] dest_pos;
}
