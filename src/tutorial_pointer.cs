using UnityEngine;

/// <summary>
/// The pointer steps of a tutorial, shown one after another.
/// </summary>
public class tutorial_pointer : MonoBehaviour {
	public GameObject[] steps;
	// -1 until the first step shows.
	int current = -1;

	public void SwitchNext(){
		if(current >= 0 && current < steps.Length){
			steps[current].SetActive(false);
		}
		current++;
		if(current < steps.Length){
			steps[current].SetActive(true);
		}
	}

	public void CloseAll(){
		foreach(GameObject step in steps){
			step.SetActive(false);
		}
		current = steps.Length;
	}
}
