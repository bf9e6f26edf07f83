using UnityEngine;

public class enemy_damage : MonoBehaviour {
	public float health = 100;
	// The skin number change_textures chose.
	public int text_no;

	public void damage_is(float damage){
		health -= damage;
		if(health <= 0){
			Destroy(gameObject);
		}
	}
}
