using UnityEngine;

/// <summary>
/// On the Player: the aiming crosshair.
/// </summary>
public class cross_hair : MonoBehaviour {
	public GameObject crosshair;

	public void CrossHairOn(){
		crosshair.SetActive(true);
	}
}
