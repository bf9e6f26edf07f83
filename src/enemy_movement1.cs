using UnityEngine;

/// <summary>
/// A wandering enemy: walks to the point the scene's position_distributor hands it, and asks for
/// another on arriving.
/// </summary>
public class enemy_movement1 : MonoBehaviour {
	public float speed = 2;
	protected position_distributor distributor;
	// The number of the point this enemy holds; -1 until it holds one.
	protected int pos_no = -1;
	Transform target;

	void Start(){
		distributor = FindObjectOfType(typeof(position_distributor)) as position_distributor;
		ask_position();
	}

	void Update(){
		if(target == null){
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position,target.position,speed*Time.deltaTime);
		if(transform.position == target.position){
			target = null;
			ask_position();
		}
	}

	protected virtual void ask_position(){
		distributor.get_random_position(this,pos_no);
	}

	public void set_next_firing_pos(Transform pos,int no){
		target = pos;
		pos_no = no;
	}
}
