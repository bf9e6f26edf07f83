/*
 * Methods other scripts call on the HUD: showing every para_objs entry, showing the magic button,
 * and passing coin changes to show_values.show_all.
 */
using UnityEngine;

/// <summary>
/// The in-game GUI (tag ingamegui).
/// </summary>
public class ingame_gui : MonoBehaviour {
	public GameObject[] para_objs;
	public GameObject magic_btn;

	public void enable_para_objs(){
		foreach(GameObject obj in para_objs){
			obj.SetActive(true);
		}
	}

	public void Refresh_Magic(){
		magic_btn.SetActive(true);
	}

	public void coins_increased(){
		show_values.show_all();
	}
}
