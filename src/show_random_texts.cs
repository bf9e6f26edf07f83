/*
 * On Start, shows one entry of texts chosen at random. Random.Range with int bounds excludes the
 * upper bound, so every index from 0 to Length-1 can be picked.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_random_texts : MonoBehaviour {

	public string[] texts;
	Text my_text;
	int random_number;
	void Start () 
	{
		if (gameObject.GetComponent<Text> () != null)
		{
			my_text = gameObject.GetComponent<Text> ();
		}
		random_number = Random.Range (0 , texts.Length);
		my_text.text = texts[random_number];
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
