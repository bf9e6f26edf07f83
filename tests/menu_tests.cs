/*
 * Exercises the main menu scene end to end through the statically imported play helpers. start and
 * restart load a scene. run feeds it text commands such as click, slide and wait, and returns what
 * was logged along the way. shown, text, get, obj and coins read back the outcome. Every test
 * opens weapon_selection, and coin and counter assertions measure against the defaults that scene
 * seeds on first load (10 coins, levels_unlocked 1). State also crosses scene loads through static
 * fields such as GameManager.level_no, GameManager1 volumes and
 * purchase_succeeded.should_show_ads, which tests set before a restart or read after a click.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static play;

// The main menu scene.
public class menu_tests {
	[Fact]
	public void first_run_seeds_defaults_and_later_run_keeps_them(){
		start("weapon_selection");
		Assert.Equal(10, coins());
		// The keys are read in this order, so the expected array pairs 1 air strike, 2 medic
		// packs, 2 grenades and 1 unlocked level.
		Assert.Equal(new[] { 1, 2, 2, 1 }, new[] { "air_strike_count", "medic_pack_count", "grenade_count", "levels_unlocked" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(new[] { 1f, 1f, 0.5f }, new[] { "music_value", "sound_value", "sen_value" }.Select(k => PlayerPrefs.GetFloat(k)));
		Assert.Equal("10", text("coins_counter"));
		Assert.Equal("2", text("grenade_counter"));
		Assert.True(shown("consent_dialog"));
		// The trailing 1 is the argument handed to yes_consent; the restart below checks that the
		// dialog stays closed afterwards.
		run("click main_menu_1 yes_consent 1");
		Assert.False(shown("consent_dialog"));

		// Writing 75 before the restart proves the second load reads the stored total instead of
		// seeding 10 again.
		PlayerPrefs.SetInt("total_coins", 75);
		restart("weapon_selection");
		Assert.Equal("75", text("coins_counter"));
		Assert.False(shown("consent_dialog"));
	}

	/// <summary>
	/// Walks the panel graph; store_open and nec_open hide main_menu_panel, and their ok_pressed
	/// must bring back that same panel.
	/// </summary>
	[Fact]
	public void buttons_switch_panels_and_the_store_hands_back_the_one_it_hid(){
		start("weapon_selection");
		run("click main_menu_1 play_btn_presssed");
		Assert.True(shown("mission_selection_panel"));
		Assert.False(shown("main_menu_panel"));
		run("click main_menu_1 mission_btn_pressed 0");
		Assert.True(shown("level_selection_panel"));
		run("click main_menu_1 back_of_level_selection_pressed");
		Assert.True(shown("mission_selection_panel"));
		run("click main_menu_1 back_of_mission_selection_pressed", "click main_menu_1 setting_btn_pressed");
		Assert.True(shown("setting_menu_panel"));
		run("click main_menu_1 back_of_setting_pressed", "click main_menu_1 open_character_panel");
		Assert.True(shown("character_Selection"));
		run("click character_Selection back_pressed", "click main_menu_1 store_open");
		Assert.True(shown("store_panel"));
		Assert.False(shown("main_menu_panel"));
		run("click store_panel ok_pressed");
		Assert.True(shown("main_menu_panel"));
		run("click main_menu_1 nec_open");
		Assert.False(shown("main_menu_panel"));
		run("click nec_panel ok_pressed");
		Assert.True(shown("main_menu_panel"));
		Assert.False(shown("nec_panel"));

		// The survival button sets level_no to 0 and goes straight to the loading panel rather
		// than the character panel.
		run("click main_menu_1 level_btn_survival");
		Assert.Equal(0, GameManager.level_no);
		Assert.True(shown("loading_panel"));
	}

	[Fact]
	public void return_from_a_level_for_weapons_lands_on_level_selection_once(){
		start("weapon_selection");
		// Setting the static flag before the restart stands in for coming back from a level; the
		// menu opens on level selection and resets the flag to false.
		GameManager1.make_weapon_selection = true;
		restart("weapon_selection");
		Assert.True(shown("level_selection_panel"));
		Assert.False(shown("main_menu_panel"));
		Assert.False(GameManager1.make_weapon_selection);
	}

	[Fact]
	public void missions_lock_by_levels_unlocked(){
		start("weapon_selection");
		run("click main_menu_1 play_btn_presssed");
		Assert.True(shown("mission_0_unlocked"));
		Assert.True(shown("mission_1_locked"));
		Assert.False(shown("mission_1_unlocked"));
		// The back-and-play round trip reopens the mission panel so it re-reads levels_unlocked;
		// with 10 stored, mission 1 turns unlocked.
		PlayerPrefs.SetInt("levels_unlocked", 10);
		run("click main_menu_1 back_of_mission_selection_pressed", "click main_menu_1 play_btn_presssed");
		Assert.True(shown("mission_1_unlocked"));
		Assert.False(shown("mission_1_locked"));
	}

	[Fact]
	public void levels_of_the_chosen_mission_lock_by_levels_unlocked(){
		start("weapon_selection");
		// With 13 levels unlocked, mission 1 shows level_3 open and level_4 locked, fitting ten
		// levels per mission (13 - 10 = 3); the animator flag is set on level_3 but not level_2,
		// marking the furthest open level.
		PlayerPrefs.SetInt("levels_unlocked", 13);
		run("click main_menu_1 play_btn_presssed", "click main_menu_1 mission_btn_pressed 1");
		Assert.True(shown("level_3"));
		Assert.False(shown("level_4"));
		Assert.True(shown("level_4_locked"));
		Assert.True(get<Animator>("level_3").GetBool("unlocked"));
		Assert.False(get<Animator>("level_2").GetBool("unlocked"));
		run("click main_menu_1 back_of_level_selection_pressed", "click main_menu_1 mission_btn_pressed 0");
		Assert.True(shown("level_10"));
		Assert.False(shown("level_10_locked"));
	}

	[Fact]
	public void a_level_button_sets_the_level_number_and_next_loads_the_level(){
		start("weapon_selection");
		run("click main_menu_1 play_btn_presssed", "click main_menu_1 mission_btn_pressed 1", "click main_menu_1 level_btn_pressed 3");
		// Button 3 of mission 1 gives 13, that is 10 per mission plus the button number.
		Assert.Equal(13, GameManager.level_no);
		Assert.True(shown("character_Selection"));
		run("click character_Selection next_pressed", "wait 1");
		Assert.Equal("1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void weapons_wrap_and_buying_needs_the_price(){
		start("weapon_selection");
		PlayerPrefs.SetInt("total_coins", 500);
		// prev from the first weapon wraps round to gun_4 and its character.
		run("click main_menu_1 open_character_panel", "click character_Selection prev_weapon_btn_click");
		Assert.True(shown("gun_4"));
		Assert.True(shown("character_4"));
		// From gun_4, the call with argument 9 lands on gun_1 and hides gun_4, so the selection
		// wraps forward as well.
		run("click character_Selection next_weapon_btn_click 9");
		Assert.True(shown("gun_1"));
		Assert.False(shown("gun_4"));
		run("click character_Selection next_weapon_btn_click");
		Assert.True(shown("gun_2_locked"));
		// With 500 coins, buying gun_2 leaves 200, so its price is 300; gun_3 then costs more than
		// the 200 left, so nothing unlocks and nec_panel replaces the character panel.
		run("click character_Selection buy_weapon gun_2_price");
		Assert.True(shown("gun_2_unlocked"));
		Assert.Equal(200, coins());
		Assert.Equal("200", text("coins_counter"));
		Assert.Equal(2, game_data.Instance.get_ist_weapon_no());

		run("click character_Selection next_weapon_btn_click", "click character_Selection buy_weapon gun_3_price");
		Assert.Equal(200, coins());
		Assert.Equal(0, PlayerPrefs.GetInt("weapons_unlocked_3"));
		Assert.True(shown("nec_panel"));
		Assert.False(shown("character_Selection"));
		run("click nec_panel ok_pressed");
		Assert.True(shown("character_Selection"));

		// select_btn copies weapon 2's stored damage into game_data, so a value written straight
		// to PlayerPrefs shows up in ist_damage.
		PlayerPrefs.SetInt("weapon_2_damage", 3);
		run("click character_Selection select_btn 2");
		Assert.Equal(3, game_data.Instance.ist_damage);
	}

	[Fact]
	public void upgrades_take_the_price_until_the_final_level(){
		start("weapon_selection");
		// From 150 coins, one damage upgrade costs the 100 shown (150 - 100 = 50), raising
		// weapon_1_damage to 2 and the shown price to 200; the second try fails with only 50 left
		// and opens nec_panel.
		PlayerPrefs.SetInt("total_coins", 150);
		run("click main_menu_1 open_character_panel", "click character_Selection upgrade_character 1");
		Assert.True(shown("weapon_1_upgrades"));
		Assert.False(shown("weapon_2_upgrades"));
		Assert.Equal("100", text("w1_damage"));
		run("click w1_damage upgrade_pressed");
		Assert.Equal(2, PlayerPrefs.GetInt("weapon_1_damage"));
		Assert.Equal(50, coins());
		Assert.Equal("200", text("w1_damage"));
		Assert.Equal(0.4f, get<Image>("w1_damage").fillAmount, 3);
		// A bar for another stat than clip size leaves the weapon's clip size alone.
		GameObject damage_bar = new GameObject("w1_damage_bar");
		// The object stays inactive until both fields are set, because Unity runs a component's
		// activation code only once its object is active, so that code sees inventory_name and
		// bar_image already filled.
		damage_bar.SetActive(false);
		bar_fill bar = damage_bar.AddComponent<bar_fill>();
		bar.inventory_name = "damage";
		bar.bar_image = damage_bar.AddComponent<Image>();
		damage_bar.SetActive(true);
		Assert.Equal(0.4f, bar.bar_image.fillAmount, 3);
		Assert.Equal(PlayerPrefs.GetInt("weapon_1_clipsize"), game_data.Instance.ist_clip_size);
		run("click w1_damage upgrade_pressed");
		Assert.Equal(2, PlayerPrefs.GetInt("weapon_1_damage"));
		Assert.True(shown("nec_panel"));

		// The panel is toggled off and on so it reloads the stored zoom of 4; one upgrade from
		// there costs 400 (1000 - 600), after which the label reads UPGRADED and the button hides.
		PlayerPrefs.SetInt("weapon_1_zoom", 4);
		PlayerPrefs.SetInt("total_coins", 1000);
		run("click character_upgrade_panel SetActive false", "click character_upgrade_panel SetActive true", "click w1_zoom upgrade_pressed");
		Assert.Equal("UPGRADED", text("w1_zoom"));
		Assert.False(shown("w1_zoom_btn"));
		Assert.Equal(600, coins());
	}

	[Fact]
	public void failed_level_tutorial_makes_the_first_damage_upgrade_free(){
		start("weapon_selection");
		// A stored 1 marks the tutorial as pending: the damage price shows 0, the upgrade leaves
		// coins at the seeded 10, and the flag moves to 2 so the tutorial step hides.
		PlayerPrefs.SetInt("my_custom_level_fail_tut_purchase", 1);
		run("click main_menu_1 open_character_panel", "click character_Selection upgrade_character 1");
		Assert.True(shown("forced_failed_tut_step_1"));
		Assert.Equal("0", text("w1_damage"));
		run("click w1_damage upgrade_pressed");
		Assert.Equal(2, PlayerPrefs.GetInt("weapon_1_damage"));
		Assert.Equal(10, coins());
		Assert.Equal(2, PlayerPrefs.GetInt("my_custom_level_fail_tut_purchase"));
		Assert.False(shown("forced_failed_tut_step_1"));
	}

	[Fact]
	public void purchases_reach_billing_unpaid_and_coin_grants_reach_the_counters(){
		start("weapon_selection");
		run("click main_menu_1 store_open");
		Assert.Equal("500", text("store_panel_pack_1_coins"));
		Assert.Equal("$0.99", text("store_panel_pack_1_price"));
		Assert.Equal("100", text("store_grenades"));
		// Billing calls are only logged, marked unpaid, and grant nothing: coins stay 10, weapon 2
		// stays locked, ads_bought stays 0 and should_show_ads stays true.
		string said = run("click store_panel buy_coins_pack_one", "click main_menu_1 remove_adds", "click store_panel ok_pressed",
			"click main_menu_1 open_character_panel", "click character_Selection unlock_All");
		Assert.Contains("buy cash pack 1 for store_panel: unpaid", said);
		Assert.Contains("buy remove ads", said);
		Assert.Contains("buy unlock all characters for character_Selection: unpaid", said);
		Assert.Equal(10, coins());
		Assert.Equal(0, PlayerPrefs.GetInt("weapons_unlocked_2"));
		Assert.Equal(0, PlayerPrefs.GetInt("ads_bought"));
		Assert.True(purchase_succeeded.should_show_ads);

		// In the menu, set_coins_value adds to the counter (10 + 100 = 110); in scene 1 the same
		// call writes the in-game counter, which shows 5.
		run("click ads_obj set_coins_value 100");
		Assert.Equal("110", text("coins_counter"));
		start("1");
		run("click ads_obj set_coins_value 5");
		Assert.Equal("5", text("ingame_coins"));
	}

	[Fact]
	public void mute_buttons_toggle_and_sliders_store_clamped_values(){
		start("weapon_selection");
		// music_clicked toggles between 0 and 1, storing the value and swapping the sprite; once
		// sound is muted, the back button no longer logs its click sound.
		run("click main_menu_1 setting_btn_pressed", "click main_menu_1 music_clicked music_btn");
		Assert.Equal(0f, PlayerPrefs.GetFloat("music_value"));
		Assert.Equal(0f, GameManager1.music_volume);
		Assert.Equal("music_btn_off", get<Image>("music_btn").sprite.name);
		run("click main_menu_1 music_clicked music_btn");
		Assert.Equal(1f, GameManager1.music_volume);
		Assert.Equal("music_btn_on", get<Image>("music_btn").sprite.name);
		run("click main_menu_1 sound_clicked sound_btn");
		Assert.Equal(0f, GameManager1.sound_volume);
		Assert.DoesNotContain("sound click", run("click main_menu_1 back_of_setting_pressed"));

		// Slider input is clamped: 1.7 stores 1 for music and 0.02 stores the 0.1 floor for
		// sensitivity, which also reaches CamaraJugador.sensitivity; music_sen_slider sets
		// music_volume and keeps its own value at 0.3.
		run("click main_menu_1 setting_btn_pressed", "slide music_slider 1.7");
		Assert.Equal(1f, PlayerPrefs.GetFloat("music_value"));
		run("slide music_sen_slider 0.3");
		Assert.Equal(0.3f, GameManager1.music_volume);
		Assert.Equal(0.3f, get<Slider>("music_sen_slider").value);
		run("slide sensitivity_slider 0.02");
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("sen_value"));
		Assert.Equal(0.1f, CamaraJugador.sensitivity);
	}

	[Fact]
	public void loading_screen_rises_holds_at_99_then_switches(){
		start("weapon_selection");
		run("click main_menu_1 level_btn_survival");
		// Samples label and percentage once per frame until the scene changes, capped at 100
		// samples; below 99% the bar fill must lie in that percent's one-point band, so 55% needs
		// a fill between 0.55 and 0.56.
		var labels = new System.Collections.Generic.HashSet<string>();
		var percents = new System.Collections.Generic.List<string>();
		while(SceneManager.GetActiveScene().name == "weapon_selection" && percents.Count < 100){
			labels.Add(text("loading_label"));
			percents.Add(text("loading_percent"));
			if(int.TryParse(percents.Last().TrimEnd('%'), out int percent) && percent < 99){
				Assert.InRange(get<Image>("loading_bar").fillAmount, percent / 100f, (percent + 1) / 100f);
			}
			engine.frame();
		}
		Assert.Equal("1", SceneManager.GetActiveScene().name);
		Assert.Equal(new[] { "LOADING .", "LOADING ..", "LOADING ..." }, labels.Where(l => l != "LOADING").OrderBy(l => l));
		Assert.Contains("55%", percents);
		// The percentage holds at 99% for exactly 15 sampled frames before it reads DONE.
		Assert.Equal(15, percents.Count(p => p == "99%"));
		Assert.Equal("DONE", percents.Last());
	}

	[Fact]
	public void start_loading_loaded_reloads_the_current_scene(){
		start("weapon_selection");
		// The reference is kept to prove that the reload destroys the old panel; a destroyed Unity
		// object compares equal to null, which the == check below relies on.
		GameObject old_panel = obj("main_menu_panel");
		run("click loading_panel SetActive true", "click loading_panel start_loading_loaded", "wait 1");
		Assert.Equal("weapon_selection", SceneManager.GetActiveScene().name);
		Assert.True(old_panel == null);
		Assert.True(shown("main_menu_panel"));
	}

	[Fact]
	public void exit_asks_for_a_rating_until_rated_and_links_open(){
		start("weapon_selection");
		// The banner request is logged about a second after the scene starts.
		Assert.Contains("ads: show banner", run("wait 1.1"));
		run("click main_menu_1 exit");
		Assert.True(shown("rate_us_panel"));
		run("click rate_us_panel SetActive false");
		PlayerPrefs.SetInt("levels_unlocked", 3);
		// At this point exit_rate reopens the rating panel instead of quitting; once
		// rate_us_btn_pressed has opened the rating link, exit_rate quits.
		Assert.DoesNotContain("Application.Quit", run("click main_menu_1 exit_rate"));
		Assert.True(shown("rate_us_panel"));
		Assert.Contains("OpenURL " + links.rate_us_link, run("click main_menu_1 rate_us_btn_pressed"));
		Assert.Contains("Application.Quit", run("click main_menu_1 exit_rate"));
		// yes_or_no with argument 1 also brings the rating panel up.
		run("click rate_us_panel SetActive false", "click main_menu_1 yes_or_no 1");
		Assert.True(shown("rate_us_panel"));

		string said = run("click main_menu_1 more_game_pressed", "click main_menu_1 privacy", "click main_menu_1 share_game");
		Assert.Contains("OpenURL " + links.more_games_link, said);
		Assert.Contains("OpenURL " + links.privacy_link, said);
		// share_game opens a mailto link that carries the escaped rating link.
		Assert.Contains("OpenURL mailto:", said);
		Assert.Contains(System.Uri.EscapeDataString(links.rate_us_link), said);
	}

	[Fact]
	public void native_banner_hides_for_the_stored_country(){
		start("weapon_selection");
		// The country is stored before the restart so the menu reads it on load; after a short
		// wait the native banner is hidden.
		PlayerPrefs.SetString("which_country", "Pakistan");
		restart("weapon_selection");
		run("wait 0.1");
		Assert.False(shown("native_banner"));
	}

	[Fact]
	public void advert_panel_shows_the_next_game_each_time_and_tips_come_from_the_list(){
		start("weapon_selection");
		// Exactly one of the three games panels is shown; each reopen moves to the next one, and
		// first % 3 + 1 wraps 3 back to 1.
		int first = new[] { 1, 2, 3 }.Single(i => shown("games_panel_" + i));
		run("click adv_panel SetActive false", "click adv_panel SetActive true");
		Assert.True(shown("games_panel_" + (first % 3 + 1)));
		run("click loading_panel SetActive true");
		// The shown loading tip must be one of the entries in its show_random_texts list.
		Assert.Contains(text("loading_tip"), get<show_random_texts>("loading_tip").texts);
	}
}
