using UnityEngine;

public class Share : MonoBehaviour {
	// Hands the game's store link to the platform's share, here a mail.
	public void share_game(){
		Application.OpenURL("mailto:?subject=Play%20this%20game&body=" + System.Uri.EscapeDataString(links.rate_us_link));
	}
}
