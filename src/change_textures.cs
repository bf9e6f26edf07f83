using UnityEngine;

public class change_textures : MonoBehaviour {
	public Texture[] textures;

	public bool not_random = false;

	// Use this for initialization
	void Start () {
		// With not_random set, the mesh keeps its texture until change_tex is called.
		if(not_random)
			return;
		
		int number= Random.Range(0,textures.Length);

		SkinnedMeshRenderer render=gameObject.GetComponent<SkinnedMeshRenderer>();
		render.material.mainTexture=textures[number];
		//sending it to root object
		if(transform.root.gameObject.GetComponent<enemy_damage>()!=null){
			transform.root.gameObject.GetComponent<enemy_damage>().text_no=number;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void change_tex(int no){
		SkinnedMeshRenderer render=gameObject.GetComponent<SkinnedMeshRenderer>();
		render.material.mainTexture=textures[no];
	}

}
