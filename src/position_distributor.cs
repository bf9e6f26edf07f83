using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class position_distributor : MonoBehaviour {
	public Transform[] wandering_pos;
	[HideInInspector]
	public bool[] pos_free_lock_wand;

	/// <summary>
	/// Shared by every caller, so it only holds the most recently picked index.
	/// </summary>
	int counter_wand=0;

	Transform[] attacking_positions;
	bool[] attacking_free_poses;

	int counter_attack_pos=0;

	int counter=0;

	// Use this for initialization
	void Start () {
		// One flag per wandering point; true means an enemy holds that point.
		pos_free_lock_wand = new bool[wandering_pos.Length];
		for(int i=0;i<pos_free_lock_wand.Length;i++){
			pos_free_lock_wand[i]=false;
		}

		// Attack points are copied from the object tagged "dest_pos"; Start throws if none exists.
		dest_positions att_locations=GameObject.FindGameObjectWithTag("dest_pos").GetComponent<dest_positions>();
		attacking_positions=new Transform[att_locations.dest_pos.Length];
		int total=0;
		foreach(Transform t in att_locations.dest_pos){
			attacking_positions[total]=t;
			total++;
		}
		// New bool arrays start all false, so every attack point begins free.
		attacking_free_poses = new bool[attacking_positions.Length];

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void get_random_position(enemy_movement1 move_script,int held_no){
		counter_wand=Random.Range(0,wandering_pos.Length);
		
		// Picks random points until one turns up that is free or the caller's own, so a caller
		// whose every other point is held is handed its own back.
		while(pos_free_lock_wand[counter_wand]==true && counter_wand!=held_no){
			counter_wand=Random.Range(0,wandering_pos.Length);
		}
		// -1 means the caller holds no point yet; otherwise its old point is freed.
		if(held_no!=-1){
			pos_free_lock_wand[held_no]=false;
		}
		pos_free_lock_wand[counter_wand]=true;
		move_script.set_next_firing_pos(wandering_pos[counter_wand],counter_wand);
	}

	public void get_random_pos_2(enemy_movement2 move_script,int held_no){
		counter_wand=Random.Range(0,wandering_pos.Length);
		
		while(pos_free_lock_wand[counter_wand]==true && counter_wand!=held_no){
			counter_wand=Random.Range(0,wandering_pos.Length);
		}
		if(held_no!=-1){
			pos_free_lock_wand[held_no]=false;
		}
		pos_free_lock_wand[counter_wand]=true;
		move_script.next_pos_is(wandering_pos[counter_wand],counter_wand);
	}

	public void get_random_attacking_pos_2(enemy_attacking_1 attack_script,int held_no){
		counter_attack_pos=Random.Range(0,attacking_positions.Length);
		// counter counts this call's picks, so each call gets its own tries before the coroutine.
		counter=1;
		while(attacking_free_poses[counter_attack_pos] && counter<=4){
			counter++;
			counter_attack_pos=Random.Range(0,attacking_positions.Length);
		}

		// After more than four busy picks the search moves to a coroutine that tries once per
		// frame instead of blocking.
		if(counter>4){
			StartCoroutine(give_position(attack_script,held_no));
		}
		else{
			if(held_no!=-1){
				attacking_free_poses[held_no]=false;
			}
			attacking_free_poses[counter_attack_pos]=true;
			attack_script.next_pos_is(attacking_positions[counter_attack_pos],counter_attack_pos);
		}

	}

	/// <summary>
	/// Retries one random point per frame until a free one appears, then claims it as in
	/// get_random_attacking_pos_2.
	/// </summary>
	public IEnumerator give_position(enemy_attacking_1 attack_script,int held_no){
		yield return null;
		counter_attack_pos=Random.Range(0,attacking_positions.Length);
		while(attacking_free_poses[counter_attack_pos]==true){
			counter_attack_pos=Random.Range(0,attacking_positions.Length);
			yield return null;
		}
		if(held_no!=-1){
			attacking_free_poses[held_no]=false;
		}
		attacking_free_poses[counter_attack_pos]=true;
		attack_script.next_pos_is(attacking_positions[counter_attack_pos],counter_attack_pos);
	}

	public void release_wand_pos(int no){
		// Out-of-range numbers, including -1, are ignored.
		if(no >= pos_free_lock_wand.Length || no<0){
			return;
		}
		pos_free_lock_wand[no]=false;
	}

	public void release_attacking_pos(int no){
		if(no>= attacking_free_poses.Length || no<0){
			return;
		}
		attacking_free_poses[no]=false;
	}


}
