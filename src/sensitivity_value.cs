using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the aim slider to sen_value and applies it to CamaraJugador.sensitivity.
/// </summary>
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
		float tempRef = sen_slider.value * 1f;
		// The lower bound is 0.1, so saved sensitivity never reaches zero.
		tempRef = Mathf.Clamp (tempRef, 0.1f, 1f);
		PlayerPrefs.SetFloat ("sen_value", tempRef);
		set_value ();
	}
	public void set_value()
	{
		float tempRef;
		if (!PlayerPrefs.HasKey ("sen_value"))
		{
			PlayerPrefs.SetFloat ("sen_value", 0.5f);
			tempRef = 0.5f;
		}
		else
		{
			tempRef = PlayerPrefs.GetFloat ("sen_value");
			tempRef = tempRef /1f;
		}
		sen_slider.value = tempRef;
		CamaraJugador.sensitivity = tempRef;
	}
	
}
