using UnityEngine;

/// <summary>
/// The upgrade panel: shows the panel of the weapon chosen for upgrading, indexed by weapon number.
/// </summary>
public class upgrade_panel : MonoBehaviour {
	public GameObject[] weapon_panels;

	void OnEnable(){
		for(int i=0;i<weapon_panels.Length;i++){
			if(weapon_panels[i] != null)
			weapon_panels[i].SetActive(i == GameManager.weapon_upgrade_no);
		}
	}
}
