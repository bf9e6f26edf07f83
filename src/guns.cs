/*
 * Shows the locked or unlocked object for one weapon from the weapons_unlocked_<n> PlayerPrefs
 * flag, which Awake seeds to 0 if it is absent and each enable reads.
 */
using UnityEngine;

public class guns : MonoBehaviour {
	string weapon_string;
	int max_upgrade_limit = 5;
	public GameObject locked_obj;
	public GameObject unlocked_obj;
	public int this_weapon_no =1;

	void Awake(){
		weapon_string = this_weapon_no.ToString();
		set_player_prefs();
	}

	void Start () {
		
	}
	
	void OnEnable(){
		activate_lock_unlock();
	}

	public void set_player_prefs(){
		if(!PlayerPrefs.HasKey("weapons_unlocked_"+weapon_string)){
			PlayerPrefs.SetInt("weapons_unlocked_"+weapon_string,0);
		}
		// Weapon 1 is set to unlocked on every Awake, whatever was stored before.
		if(this_weapon_no == 1){
			PlayerPrefs.SetInt("weapons_unlocked_"+weapon_string,1);
		}
	}

	public void activate_lock_unlock(){
		if(PlayerPrefs.GetInt("weapons_unlocked_"+weapon_string)==0){
			locked_obj.SetActive(true);
			unlocked_obj.SetActive(false);
		}
		else{
			locked_obj.SetActive(false);
			unlocked_obj.SetActive(true);
		}
	}
}
