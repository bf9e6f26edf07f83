using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same logic as music_value: keeps the slider, the music pref and GameManager1.music_volume in
/// step.
/// </summary>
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
	/// <summary>
	/// The value is clamped to 0..1 before saving, then read back so the slider and live volume
	/// match the stored value.
	/// </summary>
	public void on_slider_change()
	{
		float tempRef = sen_slider.value * 1f;
		tempRef = Mathf.Clamp (tempRef, 0f, 1f);
		PlayerPrefs.SetFloat ("music_value", tempRef);
		set_value ();
	}
	public void set_value()
	{
		float tempRef;
		if (!PlayerPrefs.HasKey ("music_value"))
		{
			PlayerPrefs.SetFloat ("music_value", 0.5f);
			tempRef = 0.5f;
		}
		else
		{
			tempRef = PlayerPrefs.GetFloat ("music_value");
			tempRef = tempRef /1f;
		}
		sen_slider.value = tempRef;
        GameManager1.music_volume = tempRef;
	}
	
}
