using UnityEngine;
public class power_controller : MonoBehaviour {
	public GameObject magic_Point;
	public GameObject[] MagicEffects;
	public GameObject[] PreMagicEffects;
	GameObject ingameGui;

	public float min_distance = 1;

	// Use this for initialization
	void Start () {
		ingameGui = GameObject.FindGameObjectWithTag("ingamegui");
	}
	
	public void deactive_call()
	{
		
		// Each call spawns two effects, so PreMagicEffects needs at least two entries.
		Instantiate(PreMagicEffects[0],transform);
		Instantiate(PreMagicEffects[1],magic_Point.transform);
		
		
	}
	
	public void active_call()
	{
		ingameGui.SendMessage("Refresh_Magic");
	}
	
	public void Draw_Magic()
	{
		for(int i=0; i<MagicEffects.Length; i++)
		{
			Instantiate(MagicEffects[i], magic_Point.transform);
		}
			
		// Slow motion starts, and every enemy is checked, once for all entries in MagicEffects.
		GameObject.FindGameObjectWithTag("SoloMoManager").GetComponent<SlowMotion>().StartSlowMo(0.8f);
	
		//check for distances now!
		GameObject[] objs=GameObject.FindGameObjectsWithTag("enemy_soldier");
		
		foreach(GameObject obj in objs){
			if(obj!=null){
				float dist=Vector3.Distance(obj.transform.position,transform.position);
				
				// Only enemies within min_distance (1 by default) of this object are hit, with
				// 1500 damage.
				if(dist<min_distance){
					//kill
					obj.GetComponent<enemy_damage>().damage_is(1500);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
