using UnityEngine;

/// <summary>
/// An attacking enemy: walks from attack point to attack point.
/// </summary>
public class enemy_attacking_1 : enemy_movement1 {
	protected override void ask_position(){
		distributor.get_random_attacking_pos_2(this,pos_no);
	}

	public void next_pos_is(Transform pos,int no){
		set_next_firing_pos(pos,no);
	}
}
