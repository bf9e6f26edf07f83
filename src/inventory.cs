/*
 * Runs one upgrade slot for one weapon stat. It seeds the level under weapon_<n>_<inventory_name>,
 * draws it as a bar with the next level's price, and on a press spends total_coins to raise the
 * level by one. fill_bar sets next_invent_no, which upgrade_pressed later stores, so fill_bar has
 * to run (through OnEnable) before a press. For the damage and health slots, tutorial flags in
 * PlayerPrefs can make the price read 0 and move tagged tutorial objects on through SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventory : MonoBehaviour {
	string pref_key;
	public int weapon_number=1;
	public int initial_value=1;
	public int final_value=3;
	public string inventory_name;
	public Text upgrade_price_text;
	public GameObject upgrade_btn;
	public GameObject not_enough_coinobj;
	public Image bar_image;
	public int[] upgrade_prices;
	int next_invent_no;
	// Use this for initialization
	void Awake () {
		string weapon_string=weapon_number.ToString();
		pref_key = "weapon_"+weapon_string+"_"+inventory_name;
		set_player_prefs();
	}

	void Start () {
		// The free-upgrade flag is 1 until the free upgrade is taken and 2 after it. Start runs
		// after OnEnable, so writing 0 here replaces the price that fill_bar drew, and
		// upgrade_pressed then charges that 0.
		if(PlayerPrefs.GetInt("my_custom_level_fail_tut_purchase")==1  && inventory_name=="damage"){
			if(!PlayerPrefs.HasKey("first_time_damage_upgrade_for_free")){
				PlayerPrefs.SetInt("first_time_damage_upgrade_for_free",1);
			}
			if(PlayerPrefs.GetInt("first_time_damage_upgrade_for_free")==1){
				upgrade_price_text.text="0";
			}
			if(PlayerPrefs.GetInt("first_time_damage_upgrade_for_free")==2){
				GameObject.FindGameObjectWithTag("forced_failed_tut").SendMessage("SwitchNext");
			}
		}
		if(PlayerPrefs.GetInt("my_custom_level_fail_tut_health_purchase")==1  && inventory_name=="health"){
			if(!PlayerPrefs.HasKey("first_time_health_upgrade_for_free")){
				PlayerPrefs.SetInt("first_time_health_upgrade_for_free",1);
			}
			if(PlayerPrefs.GetInt("first_time_health_upgrade_for_free")==1){
				upgrade_price_text.text="0";
			}
			if(PlayerPrefs.GetInt("first_time_health_upgrade_for_free")==2){
				GameObject.FindGameObjectWithTag("forced_failed_tut_health").SendMessage("SwitchNext");
			}
		}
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
		// Level 3 gives fillAmount 0.6.
		bar_image.fillAmount=value*0.2f;
		if(value<final_value){
			value++;
			// value now holds the next level, so the label shows what that level costs; at
			// final_value the button hides instead.
			upgrade_price_text.text=upgrade_prices[value].ToString();
		}
		else{
			upgrade_btn.SetActive(false);
			upgrade_price_text.text="UPGRADED";
		}
		// This is the level a purchase will store; at the top level it equals the current level.
		next_invent_no =value;
	}

	public void show_total_coins(){
		// Every show_values object in the scene is asked to redraw, so coin displays pick up the
		// new total.
		show_values [] buttons_vals=FindObjectsOfType(typeof(show_values))as show_values[];
		foreach(show_values btn in buttons_vals){
			btn.show();
		}
	}

	public void upgrade_pressed(){
		//if damage inventory is tapped in the start of the game
		if(PlayerPrefs.GetInt("my_custom_level_fail_tut_purchase")==1  && inventory_name=="damage"){
			if(PlayerPrefs.GetInt("first_time_damage_upgrade_for_free")==1){
				// Moving the flag to 2 marks the free upgrade as used, so a later Start on this
				// slot advances the tutorial instead of showing 0.
				PlayerPrefs.SetInt("first_time_damage_upgrade_for_free",2);
				upgrade_price_text.text="0";
			}
			if(PlayerPrefs.GetInt("my_custom_level_fail_tut_purchase")==1){
				GameObject.FindGameObjectWithTag("forced_failed_tut").SendMessage("CloseAll");
				PlayerPrefs.SetInt("level_fail_first_time_tut",2);
				PlayerPrefs.SetInt("my_custom_level_fail_tut_purchase",2);
			}
		}
		if(PlayerPrefs.GetInt("my_custom_level_fail_tut_health_purchase")==1  && inventory_name=="health"){
			if(PlayerPrefs.GetInt("first_time_health_upgrade_for_free")==1){
				PlayerPrefs.SetInt("first_time_health_upgrade_for_free",2);
				upgrade_price_text.text="0";
			}
			if(PlayerPrefs.GetInt("my_custom_level_fail_tut_health_purchase")==1){
				GameObject.FindGameObjectWithTag("forced_failed_tut_health").SendMessage("CloseAll");
				PlayerPrefs.SetInt("level_fail_second_time_tut",2);
				PlayerPrefs.SetInt("my_custom_level_fail_tut_health_purchase",2);
			}
		}
		int total_coins = PlayerPrefs.GetInt("total_coins",0);
		// The price is read back from the label, so a label that the tutorial set to 0 makes this
		// upgrade free; the text has to parse as an int.
		int price_is = int.Parse(upgrade_price_text.text);
		//proceed further only if have enough coins
		if(total_coins>=price_is){
			// Stores the next level; fill_bar then redraws and moves next_invent_no one step
			// further for the following press.
			PlayerPrefs.SetInt(pref_key,next_invent_no);
			fill_bar();
			//reduce coins after buying weapons upgrades;
			total_coins-=price_is;
			PlayerPrefs.SetInt("total_coins",total_coins);
			show_total_coins();
		}
		else{
			if(not_enough_coinobj!=null){
				not_enough_coinobj.SetActive(true);
			}
		}
	}
}
