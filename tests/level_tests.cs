/*
 * Drives the built scenes through the play helpers. start opens a scene by name and returns what
 * it printed, and run feeds text commands such as click, wait, gui and gizmos and returns the
 * lines they produced. obj, get and shown look objects up by name. Each test asserts on those
 * lines or on the state left behind: sound lines, pool flags, enemy health and existence, time
 * scale and active panels. Shared statics such as GameManager1.sound_volume and
 * game_data.is_game_end are set directly to steer the scripts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static play;

// The level scene, then the test scene.
public class level_tests {
	/// <summary>
	/// A prefix for click commands aimed at the sound player; the trailing space lets a method name
	/// be appended directly.
	/// </summary>
	const string sounds = "click interactive_sound_player ";

	/// <summary>
	/// Regex.Escape makes dots and brackets count literally; matches are non-overlapping.
	/// </summary>
	static int count(string said, string what){ return Regex.Matches(said, Regex.Escape(what)).Count; }

	/// <summary>
	/// Moves the object to (x, 0, 0), so its distance from the origin is simply |x|.
	/// </summary>
	static void place(string name, float x){ obj(name).transform.position = new Vector3(x, 0, 0); }

	[Fact]
	public void sounds_play_their_clips_unless_muted_and_lines_queue_behind_each_other(){
		start("1");
		Assert.Contains("sound reload_sound x1", run(sounds + "play_reload"));
		GameManager1.sound_volume = 0;
		string said = run(sounds + "play_reload", sounds + "ObjectiveCompleteSound");
		Assert.DoesNotContain("reload_sound", said);
		Assert.Contains("sound ObjectiveComplete x1", said);
		GameManager1.sound_volume = 1;
		// The try_again line is still playing, so shoot_for_head waits its turn; it is heard only
		// after the 2-second clip has ended.
		said = run(sounds + "play_try_again", sounds + "play_shoot_for_head");
		Assert.Contains("sound try_again", said);
		Assert.DoesNotContain("sound shoot_for_head", said);
		Assert.Contains("sound shoot_for_head x0.8", run("wait 2"));
	}

	[Fact]
	public void under_attack_repeats_every_10_seconds_until_the_game_ends(){
		start("1");
		// Within one 10-second window the line is said twice: once for the call and once on its
		// repeat.
		Assert.Equal(2, count(run(sounds + "underattack_play", "wait 10"), "sound under_attack_sound"));
		game_data.is_game_end = true;
		Assert.Equal(0, count(run("wait 10"), "sound under_attack_sound"));
	}

	[Fact]
	public void victory_mutes_the_music_for_its_clip_and_fire_and_hits_are_thinned(){
		start("1");
		run(sounds + "play_mission_accomplished");
		Assert.Equal(0f, get<AudioSource>("ingame_music").volume);
		run("wait 2");
		Assert.Equal(1f, get<AudioSource>("ingame_music").volume);
		// Four fire calls give two fire sounds, and seven hits give two hit sounds.
		Assert.Equal(2, count(run(Enumerable.Repeat(sounds + "play_fire_sound", 4).ToArray()), "sound fire_sound"));
		Assert.Equal(2, count(run(Enumerable.Repeat(sounds + "player_hit", 7).ToArray()), "sound player_bullet_hit"));
	}

	[Fact]
	public void each_line_plays_its_own_clip_unless_muted(){
		start("1");
		string[] lines = { "play_wave_sound", "play_enemy_hit_sound", "play_spotted_sound", "play_spwan_sound", "play_kill_them_all", "play_kill_em_all" };
		string said = run(lines.Select(l => sounds + l).ToArray());
		foreach(string clip in new[] { "wave_sounds_", "enemy_hit_sound_", "spotted_sound", "spwan_sound" }){
			Assert.Contains("sound " + clip, said);
		}
		// The two kill lines each play a kill_them_all_ clip, so two are counted.
		Assert.Equal(2, count(said, "sound kill_them_all_"));
		GameManager1.sound_volume = 0;
		Assert.DoesNotContain("sound ", run(lines.Select(l => sounds + l).ToArray()));
	}

	[Fact]
	public void men_left_repeats_every_5_seconds_while_enemies_remain(){
		start("1");
		Assert.Equal(2, count(run(sounds + "play_mans_left", "wait 5"), "sound mans_left_"));
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("enemy_soldier")){
			Object.Destroy(enemy);
		}
		Assert.Equal(0, count(run("wait 10"), "sound mans_left_"));
	}

	[Fact]
	public void enemies_walk_to_points_and_ask_again_on_arriving(){
		start("1");
		position_distributor d = get<position_distributor>("position_distributor");
		// At start three of the wandering points are marked held.
		Assert.Equal(3, d.pos_free_lock_wand.Count(held => held));
		// The cast to enemy_movement1[] also covers enemy_movement2 and enemy_attacking_1. Speed
		// 1000 lets each walker reach its point within the 0.2-second wait.
		foreach(enemy_movement1 e in Object.FindObjectsOfType(typeof(enemy_movement1)) as enemy_movement1[]){
			e.speed = 1000;
		}
		run("wait 0.2");
		Assert.Equal(3, d.pos_free_lock_wand.Count(held => held));
		Vector3[] attack_points = get<dest_positions>("dest_pos").dest_pos.Select(t => t.position).ToArray();
		Vector3 a = obj("enemy_4").transform.position, b = obj("enemy_5").transform.position;
		Assert.Contains(a, attack_points);
		Assert.Contains(b, attack_points);
		Assert.NotEqual(a, b);

		// With every other wandering point taken, an arriving enemy is handed its own back.
		for(int i = 0; i < d.pos_free_lock_wand.Length; i++){
			d.pos_free_lock_wand[i] = true;
		}
		// The run goes on a background thread so that a search that never ends fails the Join
		// after 5 seconds instead of hanging the test run. IsBackground keeps a stuck thread from
		// holding the process open.
		System.Threading.Thread search = new System.Threading.Thread(() => run("wait 0.2")) { IsBackground = true };
		search.Start();
		Assert.True(search.Join(5000), "the search for a free point hangs");
		Assert.All(d.pos_free_lock_wand, Assert.True);
	}

	[Fact]
	public void releasing_a_wandering_point_frees_it(){
		start("1");
		position_distributor d = get<position_distributor>("position_distributor");
		// The last held point is released, and index 99, which is out of range, must pass without
		// error; held points drop from 3 to 2.
		int held = System.Array.LastIndexOf(d.pos_free_lock_wand, true);
		run("click position_distributor release_wand_pos " + held, "click position_distributor release_wand_pos 99");
		Assert.False(d.pos_free_lock_wand[held]);
		Assert.Equal(2, d.pos_free_lock_wand.Count(h => h));
	}

	[Fact]
	public void a_rocket_damages_enemies_by_distance_a_frame_after_the_blast(){
		start("1");
		foreach(enemy_movement1 e in Object.FindObjectsOfType(typeof(enemy_movement1)) as enemy_movement1[]){
			e.speed = 0;
		}
		// With speed 0 the enemies stay at distances 1, 8 and 40 from the origin. The expected
		// results are destroyed, health 50 and health 100 in that order.
		place("enemy_1", 1);
		place("enemy_2", 8);
		place("enemy_3", 40);
		run("click rocket_damage_controller rocket_hit position_distributor");
		Assert.True(shown("explosion(Clone)"));
		Assert.Null(obj("enemy_1"));
		Assert.Equal(50, get<enemy_damage>("enemy_2").health);
		Assert.Equal(100, get<enemy_damage>("enemy_3").health);
		run("wait 2");
		Assert.Null(obj("explosion(Clone)"));
	}

	[Fact]
	public void magic_slows_time_and_kills_enemies_near_it(){
		start("1");
		// deactive_call shows both pre-effect copies. Draw_Magic then shows an unparented magic
		// copy and sets the time scale to 0.8, which returns to 1 after the 2-second wait.
		run("click power_controller deactive_call");
		Assert.True(shown("pre_magic_effect_1(Clone)"));
		Assert.True(shown("pre_magic_effect_2(Clone)"));
		run("click power_controller Draw_Magic");
		Assert.True(shown("magic_effect(Clone)"));
		Assert.Null(obj("magic_effect(Clone)").transform.parent);
		Assert.Equal(0.8f, Time.timeScale);
		Assert.Null(obj("enemy_2"));
		Assert.Null(obj("enemy_3"));
		Assert.All(new[] { "enemy_1", "enemy_4", "enemy_5" }, e => Assert.NotNull(obj(e)));
		run("wait 2");
		Assert.Equal(1f, Time.timeScale);
		// The magic button is hidden first, so shown("magic_btn") proves that active_call brought
		// it back.
		run("click magic_btn SetActive false", "click power_controller active_call");
		Assert.True(shown("magic_btn"));
	}

	[Fact]
	public void each_enemy_wears_the_skin_it_recorded_and_can_be_given_another(){
		start("1");
		foreach(string enemy in new[] { "enemy_1", "enemy_2", "enemy_3" }){
			// The skin each enemy wears must match the text_no recorded on its enemy_damage, and
			// texture_is 2 must switch enemy_1 to skin_2.
			Assert.Equal("skin_" + get<enemy_damage>(enemy).text_no, get<SkinnedMeshRenderer>(enemy + "_skin").material.mainTexture.name);
		}
		run("click enemy_1 texture_is 2");
		Assert.Equal("skin_2", get<SkinnedMeshRenderer>("enemy_1_skin").material.mainTexture.name);
	}

	[Fact]
	public void helpers_turn_to_the_player_and_spin(){
		start("1");
		run("wait 2");
		// Within 1 degree of looking from the sentry at (10, 0, 10) toward the player at the
		// origin.
		Assert.True(Quaternion.Angle(Quaternion.LookRotation(new Vector3(-10, 0, -10)), obj("sentry").transform.rotation) < 1);
		Quaternion before = obj("spinning_pickup").transform.rotation;
		run("wait 1");
		// After one more second the pickup has turned between 9.5 and 10.5 degrees.
		Assert.InRange(Quaternion.Angle(before, obj("spinning_pickup").transform.rotation), 9.5f, 10.5f);
		// Matches the spawn marker's position, size and red colour as the gizmos command prints
		// them.
		Assert.Contains("gizmo sphere at (5.00, 0.00, 0.00) radius 0.5 RGBA(1.000, 0.000, 0.000, 1.000)", run("gizmos"));
	}

	[Fact]
	public void closing_the_store_in_a_level_brings_back_crosshair_and_gui(){
		start("1");
		// Crosshair and HUD are hidden and the store is opened, so ok_pressed alone must restore
		// both and close the store.
		run("click crosshair SetActive false", "click hud_controls SetActive false", "click coin_store SetActive true", "click coin_store ok_pressed");
		Assert.True(shown("crosshair"));
		Assert.True(shown("hud_controls"));
		Assert.False(shown("coin_store"));
	}

	[Fact]
	public void test_scene_prints_weapon_data_and_its_buttons_open_and_load(){
		Assert.Contains("Weapon no = 0", start("test_weapon_selection"));
		run("gui select_weapon_selection");
		Assert.True(shown("character_Selection"));
		// Once the selection panel is open, a frame draws no test buttons.
		engine.frame();
		Assert.Empty(GUI.drawn);
		// After back_pressed the test scene's next button loads it again and prints weapon 1's
		// data. load_prev returns to "weapon_selection".
		Assert.Contains("Weapon no = 1", run("click character_Selection back_pressed", "gui next scene"));
		Assert.Equal("test_weapon_selection", SceneManager.GetActiveScene().name);
		run("gui load_prev scene");
		Assert.Equal("weapon_selection", SceneManager.GetActiveScene().name);
	}
}
