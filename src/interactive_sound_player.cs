/*
 * Plays game voice lines and effect sounds through one AudioSource with PlayOneShot, picking a
 * random clip wherever a method uses a clip array. Most public methods return at once when
 * GameManager1.sound_volume is zero or below. Coroutines drive the timed behaviour: a five-second
 * enemy-count callout loop, a ten-second under-attack loop, a muting of the tagged in-game music
 * for the length of a mission-accomplished clip, and a one-slot delay queue used by
 * generic_player. StopAllCoroutines cancels every one of these together.
 */
using UnityEngine;
using System.Collections;

public class interactive_sound_player : MonoBehaviour {

    public AudioSource audio_player;
	public AudioClip spwan_sound;
	public AudioClip[] under_attack_sound;
    public AudioClip[] enemy_die_sound;
	public AudioClip reload_sound;
    public AudioClip[] keyboard_sound;
    public AudioClip ObjectiveComplete;
    public AudioClip Bossaught;
    public AudioClip pickupItem;
    public AudioClip[] enemy_hit_sound;
    public AudioClip[] mans_left;
	public AudioClip[] golden_bullet;
	public AudioClip head_shot;
	public AudioClip[] kill_them_all;
	public AudioClip looser;
	public AudioClip[] mission_accom;
	public AudioClip open_fire;
	public AudioClip random_military_sound;
	public AudioClip request_air_support;
	public AudioClip shoot_for_head;
	public AudioClip try_again;
	public AudioClip try_some_time;
	public AudioClip under_heavy_fire;
	public AudioClip you_are_notgood;
	public AudioClip you_not_forjob;
	public AudioClip[] you_are_spotted;
    public AudioClip[] generic_mission_fail;
    public AudioClip spotted_sound;
	public AudioClip[] wave_sounds;
	public AudioClip fire_sound;
    /// <summary>
    /// is_queued, queued_clip and current_clip form a one-slot queue for generic_player; at most
    /// one clip waits at a time.
    /// </summary>
    bool is_queued = false;
    AudioClip queued_clip;
    AudioClip current_clip;

	public AudioClip barrel_blast;
	public AudioClip building_blast;
	public AudioClip wood_hit;

	public AudioClip[] player_bullet_hit;
	public AudioClip player_blast_hit;
	/// <summary>
	/// Passed to PlayOneShot as its volume scale.
	/// </summary>
	float generic_vol=0.8f;
	/// <summary>
	/// Looked up by tag in Start; if no object has the tag it stays null, and
	/// play_mission_accomplished then throws on it.
	/// </summary>
	GameObject ingame_music;
	void Awake(){
		// Set in Awake, so the tag is already in place before any Start in the scene runs.
		gameObject.tag = "interactive_sound";
		audio_player = GetComponent<AudioSource> ();
	}
    void Start()
    {
       ingame_music = GameObject.FindGameObjectWithTag("ingame_music");
    }
    
    /// <summary>
    /// Waits five seconds, then calls play_mans_left, which starts this coroutine again; the chain
    /// ends when no enemy_soldier remains or sound volume is zero.
    /// </summary>
    IEnumerator play_random_sounds()
    {
        yield return new WaitForSeconds(5.0f);
        play_mans_left();
      
    }
    void OnDisable()
    {
        // Stops the callout and under-attack loops, a pending queued clip and a pending music
        // restore. If a restore is cut off, the music stays at volume 0; if a queued clip is cut
        // off, is_queued stays true, and generic_player then plays every clip at once.
        StopAllCoroutines();
    }
    public void play_mans_left()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        GameObject[] mans = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		if (mans.Length > 0)
		{
            // The int Random.Range excludes its max, so index stays in range. An empty array throws
            // on use.
            int index = Random.Range(0, mans_left.Length);
            audio_player.PlayOneShot(mans_left[index], generic_vol);
            // Each call, including the one from enemy_die_play, starts one more chain, so several
            // five-second loops can run at the same time.
            StartCoroutine(play_random_sounds());
        }
        else
        {
            // StopAllCoroutines ends every coroutine on this component, not just the callout loop,
            // including the under-attack loop and any pending music restore.
            StopAllCoroutines();
        }
		
    }
    public void keyboard_sound_play()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range (0, keyboard_sound.Length);
		audio_player.PlayOneShot (keyboard_sound[index], 1);
    }
    bool random_sounds_started = false;
    public void start_random_sounds()
    {
		// Never reset, so the loop can be started through this method only once for the
		// component's lifetime.
		if (random_sounds_started)
		{
			return;
		}
		random_sounds_started = true;
        StartCoroutine(play_random_sounds());
    }
	public void play_reload()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot (reload_sound, 1);
	}
	public void enemy_die_play()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range (0, enemy_die_sound.Length);
		audio_player.PlayOneShot (enemy_die_sound[index],2);
		play_mans_left ();
	}
	/// <summary>
	/// Replays the under-attack line every ten seconds until game_data.is_game_end is set.
	/// </summary>
	IEnumerator i_am_under_attack()
	{
		yield return new WaitForSeconds (10.0f);
		if(!game_data.is_game_end)
		underattack_play ();
	}
	public void underattack_play()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range (0, under_attack_sound.Length);
		audio_player.PlayOneShot (under_attack_sound[index],3);
		// Started by its string name. Each outside call to underattack_play while a chain is
		// running adds a second, parallel chain.
		StartCoroutine ("i_am_under_attack");
	}
	public void play_looser()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot (looser, 3);
	}
	public void play_mission_accomplished()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range (0, mission_accom.Length);
		// The music is restored to 1.0 after the clip ends, not to the volume it had before.
		ingame_music.GetComponent<AudioSource> ().volume = 0.0f;
		audio_player.PlayOneShot (mission_accom[index], 3);
		StartCoroutine (play_music_again (mission_accom [index]));
	}
	IEnumerator play_music_again(AudioClip audio)
	{
		// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the music is not restored.
		yield return new WaitForSeconds (audio.length);
		ingame_music.GetComponent<AudioSource> ().volume = 1.0f;
	}
	public void play_open_fire()
	{
        generic_player(open_fire);
    }
    
    public void play_random_military_sound()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot(random_military_sound, 1);
	}
	public void play_request_air_support()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot(request_air_support, 1);
	}
	public void play_under_heavyfire()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot(under_heavy_fire, 1);
	}
    public void play_spotted_sound()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot(spotted_sound, generic_vol);
    }
    public void play_generic_mission_fail()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range(0, generic_mission_fail.Length);
        audio_player.PlayOneShot(generic_mission_fail[index], 3);
    }
    public void play_spwan_sound()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot(spwan_sound, 1);
    }
    public void play_wave_sound()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range(0, wave_sounds.Length);
        audio_player.PlayOneShot(wave_sounds[index], generic_vol);
    }

    public void generic_player(AudioClip sound_name)
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        // The new clip is queued only when a clip was set before, the source is playing and
        // nothing is queued yet. The wait is the full length of current_clip, not its remaining
        // time. For example, if a 3 s clip A is playing, B waits 3 s; a third clip C arriving
        // while B waits plays at once over A.
        if (current_clip != null && audio_player.isPlaying && !is_queued)
        {
            is_queued = true;
            queued_clip = sound_name;
            StartCoroutine(play_queued(current_clip.length));
        }
        else
        {
            current_clip = sound_name;
            audio_player.PlayOneShot(sound_name, generic_vol);
        }
    }
    IEnumerator play_queued(float time_to_wait)
    {
        yield return new WaitForSeconds(time_to_wait);
        is_queued = false;
        // Later calls measure their wait against this clip's length.
        current_clip = queued_clip;
        audio_player.PlayOneShot(queued_clip, generic_vol);
    }
	public void play_youare_notforjob()
	{
        generic_player(you_not_forjob);
    }
	public void  play_you_spotted()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range (0, you_are_spotted.Length);
		audio_player.PlayOneShot (you_are_spotted[index], generic_vol);
	}
	public void play_youare_notgood()
	{
        generic_player(you_are_notgood);
    }
	public void play_golden_shot()
	{
        // Also skipped when anything is already playing on this source, so it never overlaps other
        // sounds.
        if (GameManager1.sound_volume <= 0 || audio_player.isPlaying)
        {
            return;
        }
        int index = Random.Range (0, golden_bullet.Length);
		audio_player.PlayOneShot (golden_bullet[index], generic_vol);
	}
	public void play_head_shot()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot (head_shot, 1);
	}
	public void play_kill_em_all()
	{
        play_kill_them_all();
    }
    public void play_kill_them_all()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range(0, kill_them_all.Length);
        audio_player.PlayOneShot(kill_them_all[index], generic_vol);
    }
    public void play_shoot_for_head()
    {
        generic_player(shoot_for_head);
    }
    public void play_try_again()
	{
        generic_player(try_again);
    }
	public void try_some_othertime()
	{
        generic_player(try_some_time);
    }
	public void barrel_shot_sound()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot (barrel_blast, 1);
	}
	public void building_blast_sound()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot (building_blast, 1);
	}
	public void wood_hit_sound()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot (wood_hit, 1);
	}
    
    
    int fire_turn;
    public void play_fire_sound()
    {
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        // The float overload of Random.Range includes both ends, so the volume falls between 0.01
        // and 0.5.
        float volume = Random.Range(0.01f, 0.5f);
        // Plays on every second call only: fire_turn starts at 0, so call 1 sets it to 1 and stays
        // silent, call 2 plays and sets it back to 0.
        if (fire_turn == 1)
        {
            audio_player.PlayOneShot(fire_sound, volume);
            fire_turn = 0;
        }
        else if(fire_turn==0)
        {
            fire_turn = 1;
        }
	}
	/// <summary>
	/// When volume is zero the method returns before counting, so hits during silence do not move
	/// the cycle.
	/// </summary>
	bool hit_played=false;
	int hit_count;
	public void player_hit()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        // Plays on the first hit, then stays silent until hit_count reaches 6. Hits 1 to 6 give one
        // sound (on hit 1), and the next plays on hit 7.
        hit_count++;
		if(!hit_played)
		{
			int index = Random.Range (0, player_bullet_hit.Length);
			audio_player.PlayOneShot (player_bullet_hit[index], 3);
			hit_played = true;
		}
		if(hit_count==6)
		{
			hit_played = false;
			hit_count = 0;
		}
	}
	public void play_blast_shot()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        audio_player.PlayOneShot (player_blast_hit, 1);
	}
	public void play_enemy_hit_sound()
	{
        if (GameManager1.sound_volume <= 0)
        {
            return;
        }
        int index = Random.Range (0, enemy_hit_sound.Length);
        audio_player.PlayOneShot (enemy_hit_sound[index], 1);
	}
    /// <summary>
    /// These three methods have no volume check, so they play even when sound_volume is zero or
    /// below.
    /// </summary>
    public void play_PickUpItem_Sound()
    {
        audio_player.PlayOneShot(pickupItem, 1);
    }
    public void OnBossCaught()
    {
        audio_player.PlayOneShot(Bossaught, 1);
    }
    public void ObjectiveCompleteSound()
    {
        audio_player.PlayOneShot(ObjectiveComplete, 1);
    }
}
