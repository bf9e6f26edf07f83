/*
 * Runs the weapon picker menu. current_weapon names the shown gun slot, and the loops and
 * wrap-around work over slots 1 up to total_weapons, while characters_script switches on a
 * matching character. Each enable refreshes the coin displays, shows the saved weapon and copies
 * that weapon's stored upgrade levels into game_data. Buying unlocks current_weapon in PlayerPrefs
 * and spends total_coins, and the static is_weapon_selection is true while this menu is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_selection : MonoBehaviour {
	public GameObject loading_panel;
	public GameObject main_menu;
	public static bool is_weapon_selection = false;
	int current_weapon;
	public GameObject[] guns;
	public GameObject not_enough_coinobj,character_upgrade_panel;

	//for unlimited missions ads
	private GameObject ads_obj;

	/// <summary>
	/// Awake replaces this with guns.Length-1, the highest slot index, since the slot loops start
	/// at 1.
	/// </summary>
	int total_weapons = 4;
	characer_selection_env characters_script;

	void Awake(){
		if(GameObject.FindGameObjectWithTag("ads_obj")!=null){
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		total_weapons = this.guns.Length-1;
		// Awake needs an object tagged characters that has characer_selection_env; every gun
		// switch shows its character through it.
		characters_script = GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>();
	}
	void OnEnable(){
		// Order matters: activate_weapon sets current_weapon from the saved number before
		// set_game_data_values writes it back together with its upgrade levels.
		is_weapon_selection = true;
		show_total_coins();
		activate_weapon();
		set_game_data_values();
	}

	void OnDisable(){
		is_weapon_selection = false;
	}

	public void activate_weapon(){
		int no = game_data.Instance.get_ist_weapon_no();
		// Only the slot that matches the saved number is shown; every other slot from 1 up is
		// hidden.
		for(int i=1;i<this.guns.Length;i++){
			if(i==no){
				if(no<this.guns.Length){
					this.guns[i].SetActive(true);
					characters_script.make_charater_on(i);
				}
				else{
					no=1;
					this.guns[i].SetActive(true);
					characters_script.make_charater_on(i);
					Debug.Log("guns number is wrongly selected");
				}
			}
			else{
				this.guns[i].SetActive(false);
			}
		}
		current_weapon = no;
		// A saved weapon number of 0 or past the end falls back to weapon 1.
		if(no == 0 || no >= this.guns.Length){
			no = 1;
			this.guns[no].SetActive(true);
			characters_script.make_charater_on(no);
			current_weapon = 1;
		}
	}

	/// <summary>
	/// Hides every gun slot from 1 up and all characters, so that activate_weapon can then show
	/// just one.
	/// </summary>
	public void disable_all(){
		characters_script.make_allcharater_off();
		for(int i=1;i<this.guns.Length;i++){
			if(this.guns[i] != null)
			this.guns[i].SetActive(false);
		}
	}

	/// <summary>
	/// Only records the choice and copies its values into game_data; the gun that is shown does not
	/// change.
	/// </summary>
	public void select_btn(int no){
		current_weapon = no;
		set_game_data_values();
	}

	/// <summary>
	/// Jumps straight to wep_no and wraps to 1 past total_weapons: with 5 slots (total 4), wep_no 5
	/// shows slot 1.
	/// </summary>
	public void next_weapon_btn_click(int wep_no){
		this.guns[current_weapon].SetActive(false);
		characters_script.make_allcharater_off();
		current_weapon = wep_no;
		if(current_weapon > total_weapons){
			current_weapon = 1;
		}
		this.guns[current_weapon].SetActive(true);
		characters_script.make_charater_on(current_weapon);
		Camera.main.SendMessage("Click");
	}

	public void next_weapon_btn_click(){
		this.guns[current_weapon].SetActive(false);
		characters_script.make_allcharater_off();
		current_weapon++;
		if(current_weapon > total_weapons){
			current_weapon = 1;
		}
		this.guns[current_weapon].SetActive(true);
		characters_script.make_charater_on(current_weapon);
		Camera.main.SendMessage("Click");
	}

	public void prev_weapon_btn_click(){
		this.guns[current_weapon].SetActive(false);
		characters_script.make_allcharater_off();
		current_weapon--;
		// Stepping back from slot 1 wraps to the last slot, for example 4 when there are 5 slots.
		if(current_weapon <= 0){
			current_weapon = total_weapons;
		}
		this.guns[current_weapon].SetActive(true);
		characters_script.make_charater_on(current_weapon);
		Camera.main.SendMessage("Click");
	}

	public void show_total_coins(){
		show_values [] buttons_vals=FindObjectsOfType(typeof(show_values))as show_values[];
		foreach(show_values btn in buttons_vals){
			btn.show();
		}
	}

	public void buy_weapon(Text coins_req){
		int total_coins = PlayerPrefs.GetInt("total_coins",0);
		// The price is parsed from the text of the given label, so that text has to be an integer.
		int price_is = int.Parse(coins_req.text);
		//proceed further only if have enough coins
		if(total_coins>=price_is){
			// The bought weapon also becomes the saved selection, so activate_weapon redraws with
			// it.
			PlayerPrefs.SetInt("weapons_unlocked_"+current_weapon.ToString(),1);
			game_data.Instance.set_ist_weapon_no(current_weapon);
			disable_all();
			activate_weapon();
			//reduce coins after buying weapons upgrades;
			total_coins-=price_is;
			PlayerPrefs.SetInt("total_coins",total_coins);
			show_total_coins();
		}
		else{
			// Without enough coins, this panel hides itself and passes itself to the
			// not-enough-coins object through set_prev_panel.
			if(not_enough_coinobj != null){
				not_enough_coinobj.SetActive(true);
				not_enough_coinobj.SendMessage("set_prev_panel",gameObject);
				gameObject.SetActive(false);
			}
		}
		Camera.main.SendMessage("Click");
	}

	public void set_game_data_values(){
		game_data.Instance.set_ist_weapon_no(current_weapon);
		// These keys match the ones the inventory and clip size components seed; a key that was
		// never seeded reads as 0.
		game_data.Instance.ist_clip_size = PlayerPrefs.GetInt("weapon_"+current_weapon.ToString()+"_clipsize");
		game_data.Instance.ist_damage = PlayerPrefs.GetInt("weapon_"+current_weapon.ToString()+"_damage");
		game_data.Instance.zoom = PlayerPrefs.GetInt("weapon_"+current_weapon.ToString()+"_zoom");
		game_data.Instance.ist_health = PlayerPrefs.GetInt("weapon_"+current_weapon.ToString()+"_health");
	}

	public void next_pressed() {
		// Values are copied first, so game_data already holds the shown weapon when the loading
		// panel starts.
		set_game_data_values();

		gameObject.SetActive(false);
		loading_panel.SetActive(true);
		loading_panel.SendMessage("start_loading","1");
		Camera.main.SendMessage("Click");
	}

	public void back_pressed() {
		gameObject.SetActive(false);
		main_menu.SetActive(true);
		//if have ads screen
		if(GameObject.FindGameObjectWithTag("custom_banner")!=null){
			// DontRequireReceiver keeps SendMessage from logging an error if the banner has no
			// screen_change handler.
			GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		}
		Camera.main.SendMessage("Click");
	}

	public void rate_us_pressed(){
		Application.OpenURL (links.rate_us_link);
		Camera.main.SendMessage("Click");
	}


	//Buy_All_characters
	public void unlock_All(){
		// ads_obj is set in Awake only if an object tagged ads_obj exists; without one this does
		// nothing.
		if (ads_obj != null) {
			ads_obj.SendMessage("get_callback_gameobject",gameObject);
			ads_obj.SendMessage("buy_unlock_all_characters");
		}
	}
	
	public void purchased_complete_unlock_characters(){
		// Writes weapons_unlocked_0 through weapons_unlocked_<total_weapons>; with 5 slots that is
		// 0 to 4.
		for(int i=0;i<=total_weapons;i++){
			PlayerPrefs.SetInt("weapons_unlocked_"+i.ToString(),1);
		}
		disable_all ();
		activate_weapon ();
		game_data.Instance.set_ist_weapon_no(current_weapon);
		PlayerPrefs.SetInt("Buy_All_Characters",1);
	}
	public void upgrade_character(int num){
		//feature for showing the pointer 
		if(PlayerPrefs.GetInt("my_custom_level_fail_tut_purchase")==1){
			GameObject.FindGameObjectWithTag("forced_failed_tut").SendMessage("SwitchNext");
		}
		if(PlayerPrefs.GetInt("my_custom_level_fail_tut_health_purchase")==1){
			GameObject.FindGameObjectWithTag("forced_failed_tut_health").SendMessage("SwitchNext");
		}

		characters_script.make_allcharater_off ();
		// The chosen number is stored in the static GameManager.weapon_upgrade_no before this menu
		// hides and the upgrade panel opens.
		GameManager.weapon_upgrade_no = num;
		gameObject.SetActive (false);
		character_upgrade_panel.SetActive (true);
		Camera.main.SendMessage("Click");
	}
}
