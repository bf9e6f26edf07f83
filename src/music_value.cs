using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds a slider to the music pref; OnEnable and Start both resync it.
/// </summary>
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
	/// <summary>
	/// Clamped to 0..1 and saved, then reapplied through set_value.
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
