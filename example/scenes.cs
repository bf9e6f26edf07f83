// The three scenes, built in code from the game's classes as the editor's scene files would hold
// them: every field the scripts read is set, the tags they look up are given, the art is blank
// placeholders named after what they stand for, and panels the game starts hidden are inactive.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// registered makes register idempotent: only the first call hands the three scene builders over,
/// and later calls return at once.
/// </summary>
public static class scenes
{
	static bool registered;

	public static void register()
	{
		if (registered)
			return;
		registered = true;
		// Each scene is registered with its name, its build index and the method that builds its
		// objects; the tests open "1" and "test_weapon_selection" by name and expect
		// "weapon_selection" as the previous scene.
		SceneManager.register("weapon_selection", 0, menu);
		SceneManager.register("1", 1, level);
		SceneManager.register("test_weapon_selection", 2, test_menu);
	}

	/// <summary>
	/// Every object is made through here. The parent is set first, then the tag, then the active
	/// state. A null tag leaves the object "Untagged". SetActive(true) changes nothing on a new
	/// object, so only active = false has an effect.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		if (tag != null)
			g.tag = tag;
		g.SetActive(active);
		return g;
	}

	static GameObject label(string name, GameObject parent, string text, bool active = true)
	{
		GameObject g = make(name, parent, active);
		// The Text component doubles as the visible caption and as the field that scripts such as
		// inventory rewrite.
		g.AddComponent<Text>().text = text;
		return g;
	}

	static GameObject picture(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = make(name, parent, active);
		// The placeholder Sprite is named after the object, so every picture's art is identifiable
		// by name.
		g.AddComponent<Image>().sprite = new Sprite(name);
		return g;
	}

	static GameObject[] many(int count, System.Func<int, GameObject> one)
	{
		// Calls one for indices 0 to count - 1 in order. Callers that return null for i == 0 make
		// the array line up with 1-based numbers, so guns[3] is weapon 3 and unlocked_levels[10]
		// is level 10.
		return Enumerable.Range(0, count).Select(one).ToArray();
	}

	static GameObject at(GameObject g, float x, float z)
	{
		// y is always 0, so every placed object stands on the ground plane.
		g.transform.position = new Vector3(x, 0, z);
		return g;
	}

	static Transform[] points(string name, GameObject parent, int count)
	{
		// Point i sits at x = 10 * i - 15, z = 20, so four points are at x -15, -5, 5 and 15. The
		// first points of different sets therefore share positions.
		return many(count, i => at(make(name + "_" + i, parent), 10 * i - 15, 20)).Select(g => g.transform).ToArray();
	}

	static void counter(string name, string pref)
	{
		// A root-level label whose show_values reads the named pref, made active so it shows from
		// the start.
		label(name, null, "").AddComponent<show_values>().pref_name = pref;
	}

	/// <summary>
	/// Every clip is 2 seconds long. The tests rely on this when they wait 2 seconds for a queued
	/// line or for muted music to return.
	/// </summary>
	static AudioClip clip(string name) { return new AudioClip(name, 2f); }

	// A coin-pack panel: the labels its nec_selection fills, and what it hands back on ok.
	static GameObject coin_packs(string name, string tag)
	{
		// The panel starts hidden and carries the given tag, so scene 0 ("nec", "store") and the
		// level ("nec") can each look up their own copy.
		GameObject panel = label(name, null, "COIN PACKS", false, tag);
		nec_selection packs = panel.AddComponent<nec_selection>();
		// The four arrays are parallel by index: pack 1 is 500 coins at "$0.99" and is shown in
		// the _pack_1_coins and _pack_1_price labels.
		packs.coins_count = new[] { 500, 1200, 2500, 6000, 15000 };
		packs.buy_prices = new[] { "$0.99", "$1.99", "$3.99", "$7.99", "$14.99" };
		packs.pack_coins_text_fields = many(5, i => label(name + "_pack_" + (i + 1) + "_coins", panel, "")).Select(g => g.GetComponent<Text>()).ToArray();
		packs.pack_price_text_fields = many(5, i => label(name + "_pack_" + (i + 1) + "_price", panel, "")).Select(g => g.GetComponent<Text>()).ToArray();
		return panel;
	}

	static GameObject label(string name, GameObject parent, string text, bool active, string tag)
	{
		// The tag is set after the object is built, so this overload differs from the
		// four-argument label only in the tag.
		GameObject g = label(name, parent, text, active);
		g.tag = tag;
		return g;
	}

	// The weapon selection panel and what it needs, as scene 0 and the test scene both hold them.
	static weapon_selection weapon_menu(GameObject main_menu, out GameObject loading_panel, out GameObject nec_panel)
	{
		// The menu camera carries the MainCamera tag and an AudioSource, which the click clip on
		// menu_camera needs.
		GameObject camera = make("main_camera", null, true, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<menu_camera>().click_clip = clip("click");
		// The ads object gathers four scripts on one object tagged ads_obj, so one tag lookup
		// reaches all of them.
		GameObject ads = make("ads_obj", null, true, "ads_obj");
		ads.AddComponent<ads_manager>();
		ads.AddComponent<purchase_succeeded>();
		ads.AddComponent<read_date>();
		ads.AddComponent<Share>();
		GameObject models = make("characters", null, true, "characters");
		// Characters 1 to 4 start hidden; index 0 is null so the array is indexed by character
		// number.
		models.AddComponent<characer_selection_env>().characters = many(5, i => i == 0 ? null : picture("character_" + i, models, false));
		counter("coins_counter", "total_coins");
		counter("grenade_counter", "grenade_count");
		counter("medic_counter", "medic_pack_count");
		counter("air_strike_counter", "air_strike_count");
		// Made before the weapon panel so the same object can be handed to weapon_selection and to
		// every upgrade row.
		nec_panel = coin_packs("nec_panel", "nec");
		loading_panel = loading();
		// Each tutorial object carries a tag equal to its own name, so a lookup by either finds
		// it.
		tutorial("forced_failed_tut");
		tutorial("forced_failed_tut_health");

		GameObject panel = label("character_Selection", null, "SELECT WEAPON", false);
		weapon_selection menu = panel.AddComponent<weapon_selection>();
		menu.main_menu = main_menu;
		menu.loading_panel = loading_panel;
		menu.not_enough_coinobj = nec_panel;
		// Prices are indexed by weapon number. Weapons 1 and 2 cost 0, weapon 4 costs 600, and
		// index 0 is never read.
		int[] prices = { 0, 0, 300, 600, 1000 };
		menu.guns = many(5, i => i == 0 ? null : gun(panel, i, prices[i]));
		menu.character_upgrade_panel = label("character_upgrade_panel", null, "UPGRADES", false);
		// C# forbids using an out parameter inside a lambda, so the panel is copied into a local
		// before the upgrades lambda captures it.
		GameObject coins_panel = nec_panel;
		// The upgrade panel, like the selection panel, starts hidden; weapon_panels[n] holds
		// weapon n's rows and index 0 is null.
		menu.character_upgrade_panel.AddComponent<upgrade_panel>().weapon_panels = many(5, i => i == 0 ? null : upgrades(menu.character_upgrade_panel, i, coins_panel));
		return menu;
	}

	static GameObject gun(GameObject panel, int no, int price)
	{
		GameObject g = label("gun_" + no, panel, "WEAPON " + no, false);
		// Both the locked and the unlocked labels start active, while the gun itself starts
		// hidden.
		guns lock_state = g.AddComponent<guns>();
		lock_state.this_weapon_no = no;
		lock_state.locked_obj = label("gun_" + no + "_locked", g, "LOCKED");
		lock_state.unlocked_obj = label("gun_" + no + "_unlocked", g, "UNLOCKED");
		label("gun_" + no + "_price", g, price.ToString());
		return g;
	}

	// One weapon's upgrade rows: damage, health and zoom, and the clip size with its blips.
	static GameObject upgrades(GameObject parent, int no, GameObject nec_panel)
	{
		GameObject panel = label("weapon_" + no + "_upgrades", parent, "WEAPON " + no + " UPGRADES", false);
		// Six prices for upgrade levels up to final_value 5; every row and the clip-size
		// controller share this one array.
		int[] prices = { 0, 0, 100, 200, 300, 400 };
		foreach (string kind in new[] { "damage", "health", "zoom", "clipsize" })
		{
			string name = "w" + no + "_" + kind;
			// Each row's own Text is its price label and its own Image is its bar, so inventory
			// reads both from the row it sits on.
			GameObject row = label(name, panel, "");
			row.AddComponent<Image>().sprite = new Sprite(name + "_bar");
			inventory item = row.AddComponent<inventory>();
			item.weapon_number = no;
			item.final_value = 5;
			item.inventory_name = kind;
			item.upgrade_price_text = row.GetComponent<Text>();
			item.upgrade_btn = label(name + "_btn", row, "UPGRADE");
			item.not_enough_coinobj = nec_panel;
			item.bar_image = row.GetComponent<Image>();
			item.upgrade_prices = prices;
		}
		// This looks the row up by name, which works because the loop just made it and names carry
		// the weapon number. find returns null for an absent name, and the next line would then
		// throw.
		GameObject clip_row = find("w" + no + "_clipsize");
		// The clipsize row thus holds three scripts, inventory, clip_size_controller and bar_fill,
		// all sharing its Text and Image.
		clip_size_controller clip_size = clip_row.AddComponent<clip_size_controller>();
		clip_size.weapon_number = no;
		clip_size.final_value = 5;
		clip_size.upgrade_price_text = clip_row.GetComponent<Text>();
		clip_size.upgrade_btn = find("w" + no + "_clipsize_btn");
		clip_size.upgrade_prices = prices;
		// Five blips numbered 1 to 5, with index 0 null, one per upgrade level up to final_value
		// 5.
		clip_size.blips = many(6, i => i == 0 ? null : picture("w" + no + "_clip_blip_" + i, clip_row));
		bar_fill bar = clip_row.AddComponent<bar_fill>();
		bar.weapon_number = no;
		bar.final_value = 5;
		bar.inventory_name = "clipsize";
		bar.bar_image = clip_row.GetComponent<Image>();
		return panel;
	}

	static void tutorial(string tag)
	{
		GameObject g = make(tag, null, true, tag);
		// Both steps start hidden, so nothing points anywhere until a tutorial_pointer step is
		// activated.
		g.AddComponent<tutorial_pointer>().steps = new[] { label(tag + "_step_1", g, "TAP UPGRADE", false), label(tag + "_step_2", g, "TAP HERE", false) };
	}

	static GameObject loading()
	{
		GameObject panel = label("loading_panel", null, "LOADING", false);
		loading_text loader = panel.AddComponent<loading_text>();
		// Seven hidden blips; objs is an empty array rather than null, so loops over it do
		// nothing.
		loader.blips = many(7, i => picture("loading_blip_" + i, panel, false));
		loader.loading_string = label("loading_label", panel, "LOADING").GetComponent<Text>();
		loader.percentage_loaded = label("loading_percent", panel, "0%").GetComponent<Text>();
		loader.loading_bar = picture("loading_bar", panel).GetComponent<Image>();
		// The bar starts empty at fill 0, with the percentage label at "0%".
		loader.loading_bar.fillAmount = 0;
		loader.objs = new GameObject[0];
		label("loading_tip", panel, "").AddComponent<show_random_texts>().texts = new[] { "TIP: AIM FOR THE HEAD", "TIP: UPGRADE YOUR WEAPON", "TIP: USE GRENADES ON GROUPS" };
		return panel;
	}

	/// <summary>
	/// Returns the first scene object with that exact name, or null. Callers dereference the result
	/// directly, so the name must already exist.
	/// </summary>
	static GameObject find(string name) { return engine.scene_objects.FirstOrDefault(g => g.name == name); }

	// Build index 0: the main menu.
	static void menu()
	{
		// In scene 0 only main_menu_panel, the banners and the other active roots show at start;
		// every other panel begins inactive.
		main_menu_1 m = make("main_menu_1").AddComponent<main_menu_1>();
		m.banner_panel = picture("banner_panel");
		m.native_banner = picture("native_banner");
		m.dialog = label("consent_dialog", null, "WE SHOW ADS. AGREE?", false);
		m.main_menu_panel = label("main_menu_panel", null, "MAIN MENU");
		m.anim = new[] { picture("menu_soldier_anim", m.main_menu_panel) };
		m.adv_panel = label("adv_panel", null, "MORE GAMES", false);
		m.adv_panel.AddComponent<more_games>().games_panels = many(3, i => label("games_panel_" + (i + 1), m.adv_panel, "GAME " + (i + 1), false));

		m.mission_selection_panel = label("mission_selection_panel", null, "SELECT MISSION", false);
		mission_sel_locking missions = m.mission_selection_panel.AddComponent<mission_sel_locking>();
		// Missions are named from 0 but labelled from 1, and both the locked and the unlocked
		// labels start active.
		missions.mission_unlocked = many(2, i => label("mission_" + i + "_unlocked", m.mission_selection_panel, "MISSION " + (i + 1)));
		missions.mission_locked = many(2, i => label("mission_" + i + "_locked", m.mission_selection_panel, "MISSION " + (i + 1) + " LOCKED"));

		m.level_selection_panel = label("level_selection_panel", null, "SELECT LEVEL", false);
		level_selection_locking levels = m.level_selection_panel.AddComponent<level_selection_locking>();
		levels.unlocked_levels = many(11, i => i == 0 ? null : label("level_" + i, m.level_selection_panel, "LEVEL " + i));
		// Skip(1) passes over the null at index 0, which AddComponent would otherwise be called
		// on.
		foreach (GameObject level in levels.unlocked_levels.Skip(1))
			level.AddComponent<Animator>();
		levels.locked_levels = many(11, i => i == 0 ? null : label("level_" + i + "_locked", m.level_selection_panel, "LOCKED"));

		m.setting_menu_panel = label("setting_menu_panel", null, "SETTINGS", false);
		m.settings_music_btn = new[] { mute_button("music_btn", m.setting_menu_panel) };
		m.settings_sound_btn = new[] { mute_button("sound_btn", m.setting_menu_panel) };
		// The slider object is made first, so find on the same name gets back its Slider for the
		// value script.
		slider("music_slider", m.setting_menu_panel).AddComponent<music_value>().sen_slider = find("music_slider").GetComponent<Slider>();
		slider("music_sen_slider", m.setting_menu_panel).AddComponent<music_senstivity_value>().sen_slider = find("music_sen_slider").GetComponent<Slider>();
		slider("sensitivity_slider", m.setting_menu_panel).AddComponent<sensitivity_value>().sen_slider = find("sensitivity_slider").GetComponent<Slider>();

		m.rate_us_panel = label("rate_us_panel", null, "RATE US 5 STARS", false);
		m.want_to_rate = label("want_to_rate", null, "ENJOYING THE GAME?", false);
		// The store is the same coin-pack panel under two fields, tagged "store" rather than
		// "nec".
		m.store_penel_play = m.store_panel = coin_packs("store_panel", "store");
		GameObject grenades = label("store_grenades", m.store_panel, "");
		purchase_meta meta = grenades.AddComponent<purchase_meta>();
		meta.text_label = grenades.GetComponent<Text>();
		// The grenade entry sells 5 items for 100.
		meta.number_of_items = 5;
		meta.price = 100;

		// The out arguments write straight into m's fields. The weapon panel is given
		// main_menu_panel as its main_menu.
		m.character_Selection = weapon_menu(m.main_menu_panel, out m.loading_panel, out m.nec_panel).gameObject;
	}

	static GameObject mute_button(string name, GameObject parent)
	{
		GameObject g = picture(name, parent);
		sprite_swapper swap = g.AddComponent<sprite_swapper>();
		// The Image's name-based sprite is replaced by the _on sprite, so each mute button starts
		// in its on state.
		swap.on_sprite = g.GetComponent<Image>().sprite = new Sprite(name + "_on");
		swap.off_sprite = new Sprite(name + "_off");
		return g;
	}

	static GameObject slider(string name, GameObject parent)
	{
		GameObject g = make(name, parent);
		g.AddComponent<Slider>();
		return g;
	}

	// Build index 2: the weapon data check, with the weapon selection panel of the menu.
	static void test_menu()
	{
		GameObject g = make("test_weapon_selection");
		// The test object is passed as main_menu, and both out panels are discarded. This scene
		// still gets the camera, ads object, counters and tutorials that weapon_menu makes.
		g.AddComponent<test_weapon_selection>().weapon_sel_menu = weapon_menu(g, out _, out _).gameObject;
	}

	// Build index 1: the level the loading panel loads.
	static void level()
	{
		// The prefabs root is inactive, so its active children stay out of play until copied; the
		// tests find such copies as "explosion(Clone)".
		GameObject prefabs = make("prefabs", null, false);
		GameObject explosion = picture("explosion", prefabs);
		explosion.AddComponent<destroy_after>();
		explosion.AddComponent<disbale_parent>();
		GameObject magic = picture("magic_effect", prefabs);
		magic.AddComponent<destroy_after>();
		magic.AddComponent<disbale_parent>();
		GameObject[] pre_effects = many(2, i => picture("pre_magic_effect_" + (i + 1), prefabs));
		foreach (GameObject pre in pre_effects)
			pre.AddComponent<destroy_after>();

		// The player keeps picture's default position, the origin, which the sentry and the rocket
		// tests measure from.
		GameObject player = picture("Player");
		player.tag = "Player";
		player.AddComponent<cross_hair>().crosshair = picture("crosshair", player);
		make("player_camera", player, true, "MainCamera").AddComponent<Camera>();
		// Looked up by name again to add the camera controller to the object just made under the
		// player.
		find("player_camera").AddComponent<CamaraJugador>();

		GameObject gui = make("ingame_gui", null, true, "ingamegui");
		ingame_gui hud = gui.AddComponent<ingame_gui>();
		hud.para_objs = new[] { label("hud_controls", gui, "MOVE"), label("hud_fire", gui, "FIRE") };
		hud.magic_btn = picture("magic_btn", gui);
		label("ingame_coins", gui, "").AddComponent<show_values>().pref_name = "total_coins";

		GameObject sound = make("interactive_sound_player");
		sound.AddComponent<AudioSource>();
		interactive_sound_player player_sounds = sound.AddComponent<interactive_sound_player>();
		// Every public field of type AudioClip gets a clip named after the field, and every
		// AudioClip[] field gets two, so a field x yields x_1 and x_2. Fields of other types are
		// left unset.
		foreach (FieldInfo f in typeof(interactive_sound_player).GetFields())
		{
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(player_sounds, clip(f.Name));
			else if (f.FieldType == typeof(AudioClip[]))
				f.SetValue(player_sounds, new[] { clip(f.Name + "_1"), clip(f.Name + "_2") });
		}
		make("ingame_music", null, true, "ingame_music").AddComponent<AudioSource>();

		// Four attack points, at x -15, -5, 5 and 15 with z 20, are made as children of dest_pos.
		make("dest_pos", null, true, "dest_pos").AddComponent<dest_positions>().dest_pos = points("attack_point", find("dest_pos"), 4);
		GameObject distributor = make("position_distributor");
		// Five wander points, from x -15 to 25 at z 20.
		distributor.AddComponent<position_distributor>().wandering_pos = points("wander_point", distributor, 5);
		// Enemies stand at z 10 with x -6, -3, 3, 6 and 9. The generic constraint requires every
		// movement type to be enemy_movement1 or a subclass.
		enemy<enemy_movement1>("enemy_1", -6);
		enemy<enemy_movement1>("enemy_2", -3);
		enemy<enemy_movement2>("enemy_3", 3);
		enemy<enemy_attacking_1>("enemy_4", 6);
		enemy<enemy_attacking_1>("enemy_5", 9);

		rocket_damage_controller rocket = make("rocket_damage_controller").AddComponent<rocket_damage_controller>();
		rocket.explosion = explosion;
		rocket.min_explode_distance = 3;
		// power_controller stands at (0, 0, 10): 3 units from enemy_2 and enemy_3, 6 from enemy_1
		// and enemy_4, and 9 from enemy_5, against a min_distance of 5.
		power_controller power = at(make("power_controller"), 0, 10).AddComponent<power_controller>();
		power.magic_Point = make("magic_point", power.gameObject);
		power.MagicEffects = new[] { magic };
		power.PreMagicEffects = pre_effects;
		power.min_distance = 5;
		make("SoloMoManager", null, true, "SoloMoManager").AddComponent<SlowMotion>();

		// The sentry at (10, 0, 10) sees the player at the origin along (-10, 0, -10).
		at(make("sentry"), 10, 10).AddComponent<look_at_player>();
		make("spinning_pickup").AddComponent<rotate>();
		draw_gizmos marker = at(make("spawn_marker"), 5, 0).AddComponent<draw_gizmos>();
		marker.color = new Color(1, 0, 0);
		marker.size = 0.5f;
		// Two spawn points as children of spawn_points, at x -15 and -5, z 20.
		make("spawn_points").AddComponent<class_of_trans>().trasn = points("spawn_point", find("spawn_points"), 2);
		points mission = make("mission_point").AddComponent<points>();
		mission.point_obj = picture("mission_target", mission.gameObject);
		mission.mission = "1";
		mission.mission_name = "CLEAR THE CAMP";
		mission.mission_desc = "Kill every enemy soldier in the camp.";
		mission.mission_hint = "Use the rocket on groups.";

		// The level's coin store reuses the "nec" tag, and the level's ads object carries only two
		// of the menu's four scripts.
		coin_packs("coin_store", "nec");
		GameObject ads = make("ads_obj", null, true, "ads_obj");
		ads.AddComponent<ads_manager>();
		ads.AddComponent<purchase_succeeded>();
	}

	static void enemy<T>(string name, float x) where T : enemy_movement1, new()
	{
		// enemy_damage is added before the movement script T, and the skin child holds three
		// textures, skin_0 to skin_2, for texture_no to point at.
		GameObject g = at(picture(name), x, 10);
		g.tag = "enemy_soldier";
		g.AddComponent<enemy_damage>();
		g.AddComponent<T>();
		GameObject skin = make(name + "_skin", g);
		skin.AddComponent<SkinnedMeshRenderer>();
		skin.AddComponent<change_textures>().textures = Enumerable.Range(0, 3).Select(i => new Texture("skin_" + i)).ToArray();
		g.AddComponent<texture_no>().obj = skin;
	}
}
