using UnityEngine;

public class texture_no : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Passes the texture index on to obj's change_tex.
	/// </summary>
	public void texture_is(int no){
		obj.SendMessage("change_tex",no);
	}
}
