/*
 * Keeps a music slider, the music_value pref and GameManager1.music_volume in step.
 * on_slider_change clamps the value to 0..1 and saves it, and set_value reloads it from prefs,
 * seeding 0.5 when the key is absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class music_value : MonoBehaviour {

	
	public Slider sen_slider;

	void OnEnable () 
	{
		set_value ();
	}
	void Start()
	{
		set_value ();
	}
	public void on_slider_change()
	{
		float volume = sen_slider.value;
		volume = Mathf.Clamp (volume, 0f, 1f);
		PlayerPrefs.SetFloat ("music_value", volume);
		set_value ();
	}
	public void set_value()
	{
		float volume;
		if (!PlayerPrefs.HasKey ("music_value"))
		{
			PlayerPrefs.SetFloat ("music_value", 0.5f);
			volume = 0.5f;
		}
		else
		{
			volume = PlayerPrefs.GetFloat ("music_value");
		}
		sen_slider.value = volume;
        GameManager1.music_volume = volume;
	}
	
}
