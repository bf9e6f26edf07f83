using UnityEngine;
public class rotate : MonoBehaviour {
	public string rotate_along="y";
	public float speed=10;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each axis turns speed degrees per second.
		if(rotate_along=="y"){
			transform.Rotate(0,speed*Time.deltaTime,0);
		}
		else if(rotate_along=="x"){
			transform.Rotate(speed*Time.deltaTime,0,0);
		}
		else if(rotate_along=="z"){
			transform.Rotate(0,0,speed*Time.deltaTime);
		}
		else if(rotate_along=="-z"){
			transform.Rotate(0,0,-(speed*Time.deltaTime));
		}
		else if(rotate_along=="-x"){
			transform.Rotate(-(speed*Time.deltaTime),0,0);
		}
		else{
			// Any other value logs every frame.
			print("please! check your cordinate for rotating for "+gameObject.name);
		}
	}
}
