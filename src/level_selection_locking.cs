using UnityEngine;

public class level_selection_locking : MonoBehaviour {

	int mission_selected;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;

	int levels_unlocked = 1;

	void OnEnable()
	{
		// get from prefs

		levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");



		mission_selected = main_menu_1.mission_no;

		int mission_levels_unlocked;

		// if mission selected is the last unlocked mission, find current unlocked levels

		if(levels_unlocked / mission_sel_locking.levels_in_mission == mission_selected)
		{
			// Levels already opened in this mission, e.g. with 5 levels per mission and 7
			// unlocked, mission 1 opens 7 % 5 = 2.
			mission_levels_unlocked = levels_unlocked % mission_sel_locking.levels_in_mission;

		}
		// if mission selected is beyond the last unlocked mission, lock all its levels 

		else if (levels_unlocked/mission_sel_locking.levels_in_mission < mission_selected)
		{
			mission_levels_unlocked = 0;

		}
		// if mission selected is less than the last unlocked one, unlock all levels :-D

		else
		{
			// Every index up to the mission's level count passes the check below, so all levels
			// show as open.
			mission_levels_unlocked = levels_unlocked;

		}

		// loops level in a mission 

		for (int i = 1; i <= mission_sel_locking.levels_in_mission; i++) 
		{
			// set unlocked and locked according to values 

			if(i <= mission_levels_unlocked)
			{
				// Slots run from 1 to levels_in_mission, so both arrays need levels_in_mission + 1
				// entries.
				unlocked_levels[i].SetActive(true);

				// if its the latest unlocked level, time to celebrate dude!

				if(mission_levels_unlocked == i)
				{
					unlocked_levels[i].GetComponent<Animator>().SetBool("unlocked", true);				
				}


			}
			// else not unlocked, so state will remain false

			else
			{
				unlocked_levels[i].SetActive(false);
			}

			if(i > mission_levels_unlocked)
			{
				locked_levels[i].SetActive(true);
			}

			else
			{
				locked_levels[i].SetActive(false);
			}

				
		}

		// notify the camera 

		Camera.main.SendMessage("Click");

	}

}
