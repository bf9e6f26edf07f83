using UnityEngine;

/// <summary>
/// The character models, indexed by weapon number.
/// </summary>
public class characer_selection_env : MonoBehaviour {
	public GameObject[] characters;

	public void make_allcharater_off(){
		foreach(GameObject character in characters){
			if(character != null)
			character.SetActive(false);
		}
	}

	public void make_charater_on(int no){
		characters[no].SetActive(true);
	}
}
