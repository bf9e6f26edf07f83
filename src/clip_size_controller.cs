/*
 * Shows one weapon's stored clip size level as a row of blip objects, plus the price of the next
 * level. Awake seeds weapon_<n>_clipsize with initial_value if it is absent, and each enable
 * redraws.
 */
using UnityEngine;
using UnityEngine.UI;
public class clip_size_controller : MonoBehaviour {
	string weapon_string;
	public int weapon_number=1;
	public int initial_value=1;
	public int final_value=3;

	public Text upgrade_price_text;
	public GameObject upgrade_btn;
	public GameObject[] blips;
	public int[] upgrade_prices;
	// Use this for initialization
	void Awake () {
		weapon_string = weapon_number.ToString();
		set_player_prefs();
	}

	void Start () {
		
	}

	void OnEnable(){
		activate_blips();
	}
	
	public void set_player_prefs(){
		if(!PlayerPrefs.HasKey("weapon_"+weapon_string+"_clipsize")){
			PlayerPrefs.SetInt("weapon_"+weapon_string+"_clipsize",initial_value);
		}
	}

	public void activate_blips(){
		int value = PlayerPrefs.GetInt("weapon_"+weapon_string+"_clipsize");
		// Blip 0 is skipped, so blip i stands for level i: at level 2, blips 1 and 2 show and the
		// rest hide.
		for(int i=1;i<blips.Length;i++){
			if(i<=value){
				blips[i].SetActive(true);
			}
			else{
				blips[i].SetActive(false);
			}
		}

		if(value<final_value){
			upgrade_btn.SetActive(true);
			value++;
			// value now holds the next level, so at level 1 the label shows upgrade_prices[2].
			upgrade_price_text.text=upgrade_prices[value].ToString();
		}
		else{
			upgrade_btn.SetActive(false);
			upgrade_price_text.text=string.Empty;
		}
	}
}
