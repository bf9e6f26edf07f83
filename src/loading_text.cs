/*
 * Runs a loading screen that hides the listed objects on enable and loads a scene asynchronously,
 * either by name or by reloading the active scene. While loading, the coroutine drives a fill bar,
 * blip objects and a percentage text. Update animates the "LOADING" dots every 8 frames. The
 * loaded flag ends the coroutine loop and freezes the dots once the scene is allowed to activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;


public class loading_text : MonoBehaviour {

	public GameObject[] blips;
	public Text loading_string;
	public GameObject[] objs; 
	public Text percentage_loaded;
	public Image loading_bar;
	int dots_step;
	int frame_count;

	bool loaded;
	bool next_pressed;

	int counter = 0;

	void Start()
	{
	}

	void OnEnable()
	{
		loaded = false;

		if(objs.Length > 0)
		{
			foreach (var obj in objs) 
			{
				if(obj != null)
				{
					obj.SetActive(false);
				}
			}
		}

	}
	


	void Update () 
	{
		frame_count++;
		// At 8 frames per step, dots_step modulo 3 cycles the text through three, one and two
		// dots.
		if(frame_count >= 8)
		{
			frame_count = 0;
			dots_step++;
			assign_string();
		}


	}


	public void start_loading(string scene_name)
	{
		StartCoroutine(AsynchronousLoad(scene_name));	
	}

	public void start_loading_loaded()
	{
		string scene_name = SceneManager.GetActiveScene().name;
		StartCoroutine(AsynchronousLoad(scene_name));	
	}



	IEnumerator AsynchronousLoad (string scene) 
	{
		yield return null;

		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);

		// While activation is held, Unity's progress stops at 0.9, so it is divided by 0.9 below;
		// for example, a progress of 0.45 fills the bar halfway and shows "50%".
		ao.allowSceneActivation = false;

		while (!ao.isDone && !loaded) 
		{
			// [0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			loading_bar.fillAmount = progress;


			if(ao.progress >= 0.1)
			{
				blips[0].SetActive(true);
				blips[1].SetActive(true);
			}

			if(ao.progress >= 0.3)
			{
				blips[2].SetActive(true);
				blips[3].SetActive(true);
			}

			if(ao.progress >= 0.5)
			{
				blips[4].SetActive(true);
				blips[5].SetActive(true);
			}


			
			int percentage = (int)(progress * 100.0f);

			
			// A held load sits at exactly 0.9. Each such frame shows 99% and raises counter, and
			// once counter reaches 15 it shows DONE and lets the scene activate.
			if(ao.progress == 0.9f)
			{
				if(counter >= 15)
				{
					loaded = true;
					percentage_loaded.text = "DONE";
					blips[6].SetActive(true);
					loading_bar.fillAmount = 1;
					ao.allowSceneActivation = true;
				}
				else
				{
					loading_bar.fillAmount = 0.98f;
					counter++;
					percentage_loaded.text = "99%";
				}

			}
			else
			{
				percentage_loaded.text = percentage.ToString() + "%";

			}
			yield return null;

		}


	}


	public void onlick_next_pressed()
	{
		if(loaded)
		{
			next_pressed = true;
		}
	}

	public void assign_string()
	{
		if(!loaded)
		{
			if (dots_step % 3 == 0) 
			{
				loading_string.text = "LOADING ...";					
			}
			else if(dots_step % 3 == 1)
			{
				loading_string.text = "LOADING .";				
			}
			else
			{
				loading_string.text = "LOADING ..";
			}
		}
		else
		{
			loading_string.text = "LOADING ...";			
		}
	}



}
