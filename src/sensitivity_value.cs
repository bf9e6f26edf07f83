/*
 * Binds a slider to the sen_value pref and to CamaraJugador.sensitivity. Slider changes are
 * clamped to 0.1..1 before saving, so dragging to 0 stores 0.1. A missing key is seeded at 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class sensitivity_value : MonoBehaviour {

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
		float sensitivity = sen_slider.value;
		sensitivity = Mathf.Clamp (sensitivity, 0.1f, 1f);
		PlayerPrefs.SetFloat ("sen_value", sensitivity);
		set_value ();
	}
	public void set_value()
	{
		float sensitivity;
		if (!PlayerPrefs.HasKey ("sen_value"))
		{
			PlayerPrefs.SetFloat ("sen_value", 0.5f);
			sensitivity = 0.5f;
		}
		else
		{
			sensitivity = PlayerPrefs.GetFloat ("sen_value");
		}
		sen_slider.value = sensitivity;
		CamaraJugador.sensitivity = sensitivity;
	}
	
}
