/*
 * A debug screen: on start it prints the weapon values held in game_data, and it draws buttons
 * that open the weapon menu or load the weapon_selection or test_weapon_selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class test_weapon_selection : MonoBehaviour {
	public GameObject weapon_sel_menu;

	// Use this for initialization
	void Start () {
		print("Weapon no = "+game_data.Instance.get_ist_weapon_no());
		print("clip size = "+game_data.Instance.ist_clip_size);
		print("damage = "+game_data.Instance.ist_damage);
		print("zoom = "+game_data.Instance.zoom);

	}

	void OnGUI () {
		// The buttons hide while a weapon_selection menu is enabled, because that menu sets this
		// static flag in OnEnable and clears it in OnDisable.
		if(weapon_selection.is_weapon_selection)
			return;
		if(GUI.Button(new Rect(0,0,100,100),"select_weapon_selection")){
			weapon_sel_menu.SetActive(true);
		}
		if(GUI.Button(new Rect(0,150,100,100),"load_prev scene")){
			SceneManager.LoadScene ("weapon_selection");
		}
		if(GUI.Button(new Rect(0,250,100,100),"next scene")){
			SceneManager.LoadScene ("test_weapon_selection");
		}
	}
}
