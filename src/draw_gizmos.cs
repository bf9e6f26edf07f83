using UnityEngine;
public class draw_gizmos : MonoBehaviour {
	public Color color=Color.white;
	public float size=0.2f;
	/// <summary>
	/// Draws a sphere of radius size in color at this object's position.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color=color;
		Gizmos.DrawSphere(transform.position,size);
	}
}
