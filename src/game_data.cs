using UnityEngine;

/// <summary>
/// The chosen weapon and its upgrade levels, carried from the menu into the level.
/// </summary>
public class game_data {
	static game_data instance;
	public static bool is_game_end;
	public int ist_clip_size;
	public int ist_damage;
	public int zoom;
	public int ist_health;

	public static game_data Instance {
		get {
			if(instance == null){
				instance = new game_data();
			}
			return instance;
		}
	}

	// 0 when no weapon has been saved yet.
	public int get_ist_weapon_no(){
		return PlayerPrefs.GetInt("ist_weapon_no",0);
	}

	public void set_ist_weapon_no(int no){
		PlayerPrefs.SetInt("ist_weapon_no",no);
	}
}
