/*
 * Binds a slider to the stored music_value. Changes are clamped to 0..1 and saved, then read back
 * so the slider and GameManager1.music_volume match the stored value. A missing key is seeded at
 * 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class music_senstivity_value : MonoBehaviour {

	public Slider sen_slider;

	// Use this for initialization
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
