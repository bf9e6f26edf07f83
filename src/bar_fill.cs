/*
 * Shows one weapon stat's stored upgrade level as a filled image. Awake builds the PlayerPrefs key
 * weapon_<weapon_number>_<inventory_name> and seeds it with initial_value if it is absent, and
 * each enable reads the level back and draws it.
 */
using UnityEngine;
using UnityEngine.UI;

public class bar_fill : MonoBehaviour {
	string pref_key;
	public int weapon_number=1;
	public int initial_value=1;
	public int final_value=3;
	public string inventory_name;
	public Image bar_image;
	// Use this for initialization
	void Awake () {
		string weapon_string=weapon_number.ToString();
		pref_key = "weapon_"+weapon_string+"_"+inventory_name;
		set_player_prefs();
	}

	void Start () {
		
	}

	void OnEnable(){
		fill_bar();
	}

	public void set_player_prefs(){
		if(!PlayerPrefs.HasKey(pref_key)){
			PlayerPrefs.SetInt(pref_key,initial_value);
		}
	}

	public void fill_bar(){
		int value = PlayerPrefs.GetInt(pref_key);
		// Only a clip size bar writes its level into ist_clip_size.
		if(inventory_name=="clipsize"){
			game_data.Instance.ist_clip_size = value;
		}
		// Each level fills a fifth of the bar: level 3 gives 0.6, and level 5 gives a full bar.
		bar_image.fillAmount=value*0.2f;
		if(value<final_value){
			value++;

		}
	}
}
