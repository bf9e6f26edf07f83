using UnityEngine;

/// <summary>
/// A wandering enemy that asks position_distributor.get_random_pos_2 for its points.
/// </summary>
public class enemy_movement2 : enemy_movement1 {
	protected override void ask_position(){
		distributor.get_random_pos_2(this,pos_no);
	}

	public void next_pos_is(Transform pos,int no){
		set_next_firing_pos(pos,no);
	}
}
