using UnityEngine;
public class draw_gizmos : MonoBehaviour {
	public Color color=Color.white;
	public float size=0.2f;
	/// <summary>
	/// The sphere radius is fixed at 0.2, so the size field has no effect.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color=color;
		Gizmos.DrawSphere(transform.position,0.2f);
	}
}
