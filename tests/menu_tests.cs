using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class menu_tests {
	static GameObject panel(string name, bool active = true){
		GameObject g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	// The objects main_menu_1 reads on start, with a coin counter.
	static void start_menu(){
		SceneManager.register("start_fixture", 0, () => {
			GameObject counter = panel("coins");
			counter.AddComponent<Text>();
			counter.AddComponent<show_values>().pref_name = "total_coins";
			main_menu_1 menu = new GameObject("main_menu_1").AddComponent<main_menu_1>();
			menu.dialog = panel("consent_dialog", false);
			menu.native_banner = panel("native_banner");
			menu.banner_panel = panel("banner_panel");
			menu.main_menu_panel = panel("main_menu_panel");
			menu.level_selection_panel = panel("level_selection_panel", false);
			menu.adv_panel = panel("adv_panel", false);
		});
		SceneManager.LoadScene("start_fixture");
		engine.frame();
	}

	static GameObject named(string name){
		foreach(GameObject g in engine.scene_objects){
			if(g.name == name) return g;
		}
		return null;
	}

	[Fact]
	public void first_run_seeds_defaults_and_later_run_keeps_them(){
		PlayerPrefs.DeleteAll();
		start_menu();
		Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("air_strike_count"));
		Assert.Equal(2, PlayerPrefs.GetInt("medic_pack_count"));
		Assert.Equal(2, PlayerPrefs.GetInt("grenade_count"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("music_value"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sen_value"));
		Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));
		Assert.Equal("10", named("coins").GetComponent<Text>().text);
		Assert.True(named("consent_dialog").activeSelf);

		named("main_menu_1").SendMessage("yes_consent", 0);
		PlayerPrefs.SetInt("total_coins", 75);
		start_menu();
		Assert.Equal("75", named("coins").GetComponent<Text>().text);
		Assert.False(named("consent_dialog").activeSelf);
	}
}
