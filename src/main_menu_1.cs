/*
 * Drives the main menu scene. It seeds any missing PlayerPrefs defaults, loads the music and sound
 * volumes into GameManager1, and switches between the menu, mission, level, character, settings,
 * store and coin-pack panels as UI buttons are pressed. Each move deactivates the current panel,
 * activates the next one, and sends screen_change to banner_panel and Click to the main camera.
 * Mission and level choices combine into GameManager.level_no before character selection or
 * loading takes over. Ads, banners and purchases are requested by sending message names to the
 * object tagged ads_obj, when one exists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class main_menu_1 : MonoBehaviour {

    /// <summary>
    /// Copied from can_ignore_country in Awake. When true, check_for_native leaves native_banner
    /// visible whatever country is stored.
    /// </summary>
    public static bool ignore_country = false;
    public GameObject native_banner;
    public bool can_ignore_country;

    public GameObject dialog;
    public Sprite[] header_player_sprites;
    public GameObject banner_panel;
    /// <summary>
    /// Static, so the chosen mission is still available when level_btn_pressed uses it to offset
    /// the level number.
    /// </summary>
    public static int mission_no;
    /// <summary>
    /// Set from the stored music volume in OnEnable (true only when it is exactly 0) and flipped on
    /// each music_clicked.
    /// </summary>
    bool isMusicMute;

    /// <summary>
    /// Same rule for sound: set in OnEnable from sound_value and flipped by sound_clicked.
    /// </summary>
    bool isSoundMute;
    public GameObject mission_selection_panel, level_selection_panel;
    /// <summary>
    /// The panels that the navigation methods switch between. store_open and nec_open check whether
    /// each one is active to decide where the player returns to.
    /// </summary>
    public GameObject setting_menu_panel, main_menu_panel, character_Selection, rate_us_panel, adv_panel, store_panel,store_penel_play,nec_panel, loading_panel;
    int levels_unlocked = 1;
    int level_no;
    /// <summary>
    /// Found by tag in OnEnable, and looked up again by remove_adds if it is still null. While it
    /// stays null, Show_Banner and remove_adds send nothing.
    /// </summary>
    GameObject ads_obj;
    public GameObject[] anim;
    bool once;
    public GameObject want_to_rate;
    public GameObject[] settings_music_btn, settings_sound_btn;
    Color default_color;

    void Awake()
    {
        ignore_country = can_ignore_country;
        game_data.is_game_end = false;
        // Awake runs before OnEnable, so the keys seeded here already exist when OnEnable reads
        // them.
        set_player_prefs();

        // set_player_prefs stores 1 when the key is missing, and only yes_consent changes it, to
        // 2. The dialog therefore appears on every launch until the player answers it.
        if(PlayerPrefs.GetInt("consent_taken_or_not") == 1)
        {
            dialog.SetActive(true);
        }
        else
        {
            dialog.SetActive(false);
        }
    }
	/// <summary>
	/// Runs each time the menu object is enabled, including after returning from gameplay. It
	/// restores volumes, may jump straight to level selection, then refreshes counters and
	/// schedules the banner.
	/// </summary>
	void OnEnable()
	{
		GameManager.is_home_loading = false;
		banner_panel.SetActive (true);
		banner_panel.SendMessage ("screen_change", SendMessageOptions.DontRequireReceiver);
        // Awake has already stored 1 for missing volume keys, so on a fresh install the volumes
        // load as 1, not 0.5.
        if (!PlayerPrefs.HasKey("sound_value"))
        {
            PlayerPrefs.SetFloat("sound_value", 0.5f);
            GameManager1.sound_volume = 0.5f;
        }

        if (!PlayerPrefs.HasKey("music_value"))
        {
            PlayerPrefs.SetFloat("music_value", 0.5f);
            GameManager1.music_volume = 0.5f;
        }

        if (PlayerPrefs.HasKey("music_value"))
        {
            float volume = PlayerPrefs.GetFloat("music_value");
            GameManager1.music_volume = volume;
            isMusicMute = volume == 0;
        }
        else
        {
            PlayerPrefs.SetString("music_value", "0.5f");
            GameManager1.music_volume = 0.5f;
        }

        if (PlayerPrefs.HasKey("sound_value"))
        {
            float volume = PlayerPrefs.GetFloat("sound_value");
            GameManager1.sound_volume = volume;
            isSoundMute = volume == 0;
        }
        else
        {
            PlayerPrefs.SetString("sound_value", "0.5f");
            GameManager1.sound_volume = 0.5f;
        }

        if (!PlayerPrefs.HasKey("levels_unlocked"))
        {
            PlayerPrefs.SetInt("levels_unlocked",1);
        }

        if (!PlayerPrefs.HasKey("yes_no_rate_us"))
        {
            PlayerPrefs.SetInt("yes_no_rate_us", 1);
        }

        if (!PlayerPrefs.HasKey("my_custom_level_fail_tut_purchase"))
        {
            PlayerPrefs.SetInt("my_custom_level_fail_tut_purchase", 0);
        }

        // When returning with this flag set, the main menu is skipped and level selection opens,
        // unless either tutorial purchase key equals 1. A missing key reads as 0 and does not
        // block the jump.
        if(GameManager1.make_character_selection)
        {
            if(PlayerPrefs.GetInt("my_custom_level_fail_tut_purchase") != 1 && PlayerPrefs.GetInt("my_custom_level_fail_tut_health_purchase") != 1)
            {
                main_menu_panel.SetActive(false);
                GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
                level_selection_panel.SetActive(true);
            }
        }
        

        // The flag is cleared here, so each request jumps to level selection only once. Otherwise
        // adv_panel is shown.
        if (GameManager1.make_weapon_selection == true)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
            level_selection_panel.SetActive(true);
        }
        else
        {
            adv_panel.SetActive(true);
        }

        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
            
        }
        // Keeps the screen awake and locks landscape orientation while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // Refreshes every show_values display so the counters match the current prefs.
        show_values[] counters = FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values counter in counters)
        {
            counter.show();
        }

        // Called one second after enabling. Show_Banner does nothing unless ads_obj was found and
        // read_date.dev_release is true.
        Invoke("Show_Banner",1f);

        StartCoroutine("check_for_native");
	}
    /// <summary>
    /// Waits two frames after OnEnable. It then hides native_banner only when the stored
    /// which_country string equals the name in the check and ignore_country is false; otherwise the
    /// banner is left as it is.
    /// </summary>
    IEnumerator check_for_native()
    {
        yield return null;
        yield return null;
         

        if (PlayerPrefs.GetString("which_country") == "Pakistan" && ignore_country == false)
        {
            native_banner.SetActive(false);
        }
    }
    /// <summary>
    /// Leaves the main menu for mission selection. Characters are switched off first and every
    /// object in anim is hidden.
    /// </summary>
    public void play_btn_presssed()
    {
        Show_Banner();

        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        main_menu_panel.SetActive(false);
        GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
        mission_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");

        if(anim.Length > 0)
        {
            foreach(GameObject exp in anim)
            {
                exp.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Stores 2 so that Awake no longer shows the consent dialog on later launches.
    /// </summary>
    public void yes_consent(int answer)
    {
        PlayerPrefs.SetInt("consent_taken_or_not", 2);
        this.dialog.SetActive(false);
    }
    /// <summary>
    /// Opens character selection directly from the main menu, without choosing a mission or level.
    /// </summary>
    public void open_character_panel()
    {
        main_menu_panel.SetActive(false);
        character_Selection.SetActive(true);

        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        Camera.main.SendMessage("Click");
    }
    /// <summary>
    /// Stores the mission index for level_btn_pressed, then moves from mission selection to level
    /// selection.
    /// </summary>
    public void mission_btn_pressed(int no)
    {
        mission_no = no;

        mission_selection_panel.SetActive(false);
        level_selection_panel.SetActive(true);
        
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        Camera.main.SendMessage("Click");

    }
    /// <summary>
    /// Opens settings from the main menu. Characters and anim objects are hidden, just as in
    /// play_btn_presssed.
    /// </summary>
    public void setting_btn_pressed()
    {
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
        main_menu_panel.SetActive(false);
        
        // The show_ads branch needs a dev_release build and Playing_first_time equal to 0.
        // set_player_prefs seeds that key as 1.
        if (read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time", 0) == 0)
        {
            show_ads(); 
        }
        setting_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");

        if (anim.Length > 0)
        {
            foreach (GameObject exp in anim)
            {
                exp.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Turns a button index within a mission into a global level number: button + mission_no *
    /// levels_in_mission. For example, mission 1 with button 3 gives 3 + 1*10 = 13. The result is
    /// stored in GameManager.level_no, then the player picks a character.
    /// </summary>
    public void level_btn_pressed(int level_no_pressed)
    {
        level_no = level_no_pressed + (mission_no * mission_sel_locking.levels_in_mission);
        GameManager.level_no = level_no;
        play_the_game();
        Camera.main.SendMessage("Click");

    }
    /// <summary>
    /// Moves from level selection to character selection without starting a load, unlike play_game.
    /// </summary>
    public void play_the_game()
    {
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        level_selection_panel.SetActive(false);
        character_Selection.SetActive(true);
        Camera.main.SendMessage("Click");
        
    }
    /// <summary>
    /// Survival uses level number 0, skips character selection and goes straight to the loading
    /// panel.
    /// </summary>
    public void level_btn_survival()
    {
        level_no = 0;
        GameManager.level_no = level_no;
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        play_game();
        GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
        level_selection_panel.SetActive(false);
        Camera.main.SendMessage("Click");
    }
    /// <summary>
    /// loading_panel is activated before start_loading is sent, because SendMessage does not reach
    /// inactive objects. The argument is the string "1".
    /// </summary>
    public void play_game()
    {
        loading_panel.SetActive(true);
        loading_panel.SendMessage("start_loading", "1");
    }
    /// <summary>
    /// Back from mission selection: shows the main menu and adv_panel again.
    /// </summary>
    public void back_of_mission_selection_pressed()
    {
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        
        adv_panel.SetActive(true);
        mission_selection_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    /// <summary>
    /// Back from level selection: returns to mission selection and shows adv_panel.
    /// </summary>
    public void back_of_level_selection_pressed()
    {
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        adv_panel.SetActive(true);
        level_selection_panel.SetActive(false);
        mission_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");

    }

    /// <summary>
    /// Toggle between full volume (1) and mute (0), overwriting any slider value. The flag starts
    /// from the stored volume, so the first click unmutes a volume stored at 0.
    /// </summary>
    public void music_clicked(GameObject button_clicked)
    {
        if (!isMusicMute)
        {
            Camera.main.SendMessage("Click");
            isMusicMute = true;
            PlayerPrefs.SetFloat("music_value", 0);
            GameManager1.music_volume = 0;
        }
        else
        {
            Camera.main.SendMessage("Click");
            isMusicMute = false;
            PlayerPrefs.SetFloat("music_value", 1);
            GameManager1.music_volume = 1;
        }
        button_clicked.SendMessage("sprite_swap");
    }
    /// <summary>
    /// Same toggle as music_clicked, but for sound. Unmuting always stores 1, and the button swaps
    /// its sprite through sprite_swap2.
    /// </summary>
    public void sound_clicked(GameObject button_clicked)
    {
        if (!isSoundMute)
        {
            Camera.main.SendMessage("Click");
            isSoundMute = true;
            PlayerPrefs.SetFloat("sound_value", 0);
            GameManager1.sound_volume = 0;
        }
        else
        {
            Camera.main.SendMessage("Click");
            isSoundMute = false;
            PlayerPrefs.SetFloat("sound_value", 1);
            GameManager1.sound_volume = 1;
        }

        button_clicked.SendMessage("sprite_swap2");
    }
    
    /// <summary>
    /// Closes settings and returns to the main menu.
    /// </summary>
    public void back_of_setting_pressed()
    {
        setting_menu_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        banner_panel.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        Camera.main.SendMessage("Click");
    }
	/// <summary>
	/// Opens the store and hides each listed panel that is active, sending it to the store-tagged
	/// object through set_prev_panel so that object knows where to return. FindGameObjectWithTag
	/// only returns active objects, so that receiver must be active when these checks run.
	/// </summary>
	public void store_open()
	{
        store_penel_play.SetActive(true);

        if (this.main_menu_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", this.main_menu_panel);
            this.main_menu_panel.SetActive(false);
        }
        if (this.setting_menu_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", this.setting_menu_panel);
            this.setting_menu_panel.SetActive(false);
        }
        if (this.mission_selection_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", this.mission_selection_panel);
            this.mission_selection_panel.SetActive(false);
        }
        if (this.level_selection_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", this.level_selection_panel);
            this.level_selection_panel.SetActive(false);
        }
        if (this.character_Selection.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", this.character_Selection);
            this.character_Selection.SetActive(false);
        }
        if (this.nec_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", this.nec_panel);
            this.nec_panel.SetActive(false);
        }
    }
    /// <summary>
    /// Opens the coin-pack panel in the same way as store_open, and also covers the store panel. If
    /// several listed panels are active, each one is hidden and set_prev_panel is sent once per
    /// panel, in this order.
    /// </summary>
    public void nec_open()
    {
        nec_panel.SetActive(true);

        if (this.main_menu_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", this.main_menu_panel);
            // Characters are switched off only when leaving the main menu.
            GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
            this.main_menu_panel.SetActive(false);          
        }
        if (this.setting_menu_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", this.setting_menu_panel);
            this.setting_menu_panel.SetActive(false);
        }
        if (this.mission_selection_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", this.mission_selection_panel);
            this.mission_selection_panel.SetActive(false);
        }
        if (this.level_selection_panel.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", this.level_selection_panel);
            this.level_selection_panel.SetActive(false);
        }
        if (this.character_Selection.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", this.character_Selection);
            this.character_Selection.SetActive(false);
        }
        if (this.store_penel_play.activeInHierarchy == true)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", this.store_penel_play);
            this.store_penel_play.SetActive(false);
        }
    }
    public void show_ads()
    {
    }
   public void share_game()
    {
        // Finds the Share component in the scene and hands the request to its share_game.
        Share share = FindObjectOfType(typeof(Share)) as Share;
        share.share_game();
    }
    public void privacy()
    {
        Application.OpenURL(links.privacy_link);
    }
    /// <summary>
    /// Looks up ads_obj again if OnEnable found none, and does nothing if it is still missing.
    /// </summary>
    public void remove_adds()
    {
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
    public void Fb_open()
    {
    }
    /// <summary>
    /// The exit button does not quit. It hides the characters and opens the rate-us panel; quitting
    /// happens through quit, exit_rate or yes_or_no.
    /// </summary>
    public void exit()
    {
        GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();

        if (read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time", 0) == 0)
        {
            show_ads();
        }
        rate_us_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    /// <summary>
    /// Stores rate_us_pressed = 1, which makes exit_rate quit directly from then on.
    /// </summary>
    public void rate_us_btn_pressed()
    {
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        Application.OpenURL(links.rate_us_link);
        Camera.main.SendMessage("Click");
    }
    public void more_game_pressed()
    {
        Application.OpenURL(links.more_games_link);
        Camera.main.SendMessage("Click");
    }
    public void open_more_games()
    {
        Application.OpenURL(links.more_games_link1);
        Camera.main.SendMessage("Click");
    }
    public void show_pop_up()
    {
		rate_us_panel.SetActive (true);
    }
    public void quit()
    {
        Application.Quit();
    }
	/// <summary>
	/// Quits at once if the player has already rated. Otherwise the rate popup appears only when
	/// levels_unlocked is above 2: a value of 3 shows the popup, while 2 quits.
	/// </summary>
	public void exit_rate()
	{
        if (read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time", 0) == 0)
        {
            show_ads();
        }

		if (PlayerPrefs.GetInt ("rate_us_pressed", 0) == 0) 
		{
			if (PlayerPrefs.GetInt ("levels_unlocked") > 2)
			{
				show_pop_up ();
			}
			else
			{
				Application.Quit ();
			}
		}
		else
		{
			Application.Quit ();
		}
	}
    /// <summary>
    /// An answer of 1 stores yes_no_rate_us as 1 and opens the rate popup. An answer of 0 stores 0
    /// and quits. Any other value does nothing.
    /// </summary>
    public void yes_or_no(int answer)
    {
        if(answer == 1)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 1);
            show_pop_up();
        }
        else if(answer == 0)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 0);
            Application.Quit();
        }
    }
    /// <summary>
    /// Requests the custom banner only when an ads_obj exists and read_date.dev_release is true.
    /// </summary>
    private void Show_Banner()
    {
        
        if(this.ads_obj != null && read_date.dev_release)
        {
            this.ads_obj.SendMessage("show_fb_custom_banner");
        }
    }
    private void Hide_Banner()
    {
        if (this.ads_obj != null)
        {
            this.ads_obj.SendMessage("dispose_custom_banner");
        }
    }
    /// <summary>
    /// Seeds defaults only for keys that do not exist yet and never overwrites stored values. The
    /// starting coins (10), air strikes (1), medic packs (2) and grenades (2) are therefore granted
    /// only on the first run.
    /// </summary>
    void set_player_prefs()
	{
        if (!PlayerPrefs.HasKey("consent_taken_or_not"))
        {
            PlayerPrefs.SetInt("consent_taken_or_not", 1);
        }
        if (!PlayerPrefs.HasKey("which_country"))
        {
            PlayerPrefs.SetString("which_country",string.Empty);
        }
		if (!PlayerPrefs.HasKey ("sen_value")) 
		{
			PlayerPrefs.SetFloat ("sen_value", 0.5f);
		}
		if (!PlayerPrefs.HasKey ("Playing_first_time"))
		{
			PlayerPrefs.SetInt ("Playing_first_time", 1);
		}
		if (!PlayerPrefs.HasKey ("total_coins"))
		{
			PlayerPrefs.SetInt ("total_coins", 10);
		}
		if (!PlayerPrefs.HasKey ("air_strike_count"))
		{
			PlayerPrefs.SetInt ("air_strike_count",1);
		}
		if (!PlayerPrefs.HasKey("medic_pack_count"))
		{
			PlayerPrefs.SetInt ("medic_pack_count",2);
		}
		if (!PlayerPrefs.HasKey ("grenade_count")) 
		{
			PlayerPrefs.SetInt ("grenade_count",2);
		}

        if (!PlayerPrefs.HasKey("tut"))
        {
            PlayerPrefs.SetInt("tut",0);
        }
		if (!PlayerPrefs.HasKey ("rate_us_pressed")) 
		{
			PlayerPrefs.SetInt ("rate_us_pressed", 0);
		}
		if (!PlayerPrefs.HasKey("music_value"))
		{
			PlayerPrefs.SetFloat ("music_value",1);
		}
		if (!PlayerPrefs.HasKey("sound_value"))
		{
			PlayerPrefs.SetFloat ("sound_value",1);
		}
		// Refreshes every show_values display after seeding, so the counters show the defaults on
		// first launch.
		show_values[] counters = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach (show_values counter in counters)
		{
			counter.show ();
		}
	}

    public void top_more_games_Pressed()
    {
        Application.OpenURL(links.more_games_link1);
    }
}
