using UnityEngine;

/// <summary>
/// Holds a list of transforms set in the Inspector.
/// </summary>
public class class_of_trans : MonoBehaviour {
	public Transform[] trasn;

	// Use this for initialization
	void Start () {
	
	}
	


}
