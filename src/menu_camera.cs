using UnityEngine;

/// <summary>
/// On the menu's MainCamera: the button click sound and the coin counters.
/// </summary>
public class menu_camera : MonoBehaviour {
	public AudioClip click_clip;

	public void Click(){
		if(GameManager1.sound_volume > 0){
			GetComponent<AudioSource>().PlayOneShot(click_clip,1);
		}
	}

	public void coins_increased(){
		show_values.show_all();
	}
}
