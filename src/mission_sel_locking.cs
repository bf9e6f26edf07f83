/*
 * Each time it is enabled, shows locked or unlocked art for the first two missions based on the
 * saved levels_unlocked count. Integer division by levels_in_mission gives the last open mission:
 * 10 unlocked levels gives 1 and opens both missions, while 9 gives 0.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour {
    public GameObject[] mission_locked;
    public GameObject[] mission_unlocked;
    int levels_unlocked = 1;
    public static int levels_in_mission = 10;
    void OnEnable()
	{
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        int last_unlocked_mission = levels_unlocked / levels_in_mission;
        for (int j = 0; j < 2; j++)
        {
            if (j <= last_unlocked_mission)
            {
                this.mission_unlocked[j].SetActive(true);
                this.mission_locked[j].SetActive(false);
            }
            else if (j > last_unlocked_mission)
            {
                this.mission_unlocked[j].SetActive(false);
                this.mission_locked[j].SetActive(true);
            }
            Camera.main.SendMessage ("Click");
        }
	}
}
