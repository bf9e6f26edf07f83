/*
 * Rotates through games_panels, showing one panel at a time and advancing a static counter that is
 * shared by all instances and persists across scene loads. When the counter reaches the array
 * length it wraps to 0. On first activation, OnEnable and Start both run, so the index advances
 * twice.
 */
using UnityEngine;

public class more_games : MonoBehaviour {

    public GameObject[] games_panels;
    static int counter = 0;

    void Start () {
        if(counter >= games_panels.Length)
        {
            counter = 0;
        }

        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    void OnEnable()
    {
        if (counter >= games_panels.Length)
        {
            counter = 0;
        }

        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;
    }

    public void disbable_all_games_panels()
    {
        for(int i = 0; i< games_panels.Length;i++)
        {
            games_panels[i].SetActive(false);
        }
    }
}
