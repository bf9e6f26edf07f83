/*
 * Makes a rocket explosion at a hit point. rocket_hit moves this object there and spawns the
 * explosion prefab, and one frame later every enemy_soldier is damaged according to its distance
 * from here.
 */
using UnityEngine;
using System.Collections;
public class rocket_damage_controller : MonoBehaviour {
	public float max_explode_distance=15;
	public float min_explode_distance;
	public GameObject explosion;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void rocket_hit(Transform pos){
		transform.position=pos.position;
		Instantiate(explosion,pos.position,Quaternion.identity);
		StartCoroutine(check_and_strike());
	}
	
	IEnumerator check_and_strike(){
		yield return null;
		//find all enemies to check distance
		GameObject[] objs=GameObject.FindGameObjectsWithTag("enemy_soldier");
		
		foreach(GameObject obj in objs){
			if(obj!=null){
				float dist=Vector3.Distance(obj.transform.position,transform.position);
				// Inside min_explode_distance an enemy takes 1500 and out to max_explode_distance
				// it takes 50; min is 0 unless set, so only the 50 band applies by default.
				if(dist<min_explode_distance){
					obj.SendMessage("damage_is",1500f);
				}
				else if(dist<max_explode_distance){
					obj.SendMessage("damage_is",50f);
				}
			}
		}
	}

}
