/*
 * Sets the global time scale, then restores it to 1 after slow_time seconds; a new call cancels
 * the pending restore and starts over.
 */
using UnityEngine;
using System.Collections;

public class SlowMotion : MonoBehaviour {
	public float slow_time = 2;

	public void StartSlowMo(float scale){
		Time.timeScale = scale;
		StopAllCoroutines();
		StartCoroutine(back_to_normal());
	}

	IEnumerator back_to_normal(){
		yield return new WaitForSeconds(slow_time);
		Time.timeScale = 1;
	}
}
