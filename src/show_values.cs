using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the int pref named in pref_name (total_coins, grenade_count, ...) in this object's Text.
/// </summary>
public class show_values : MonoBehaviour {
	public string pref_name = "total_coins";

	void OnEnable(){
		show();
	}

	public void show(){
		GetComponent<Text>().text = PlayerPrefs.GetInt(pref_name).ToString();
	}

	// Refreshes every counter in the scene.
	public static void show_all(){
		foreach(show_values counter in FindObjectsOfType(typeof(show_values)) as show_values[]){
			counter.show();
		}
	}
}
