/*
 * Holds inspector data for one mission point: its object and its mission text fields.
 */
using UnityEngine;

public class points : MonoBehaviour {

	public GameObject point_obj;
	public string mission;
    public string mission_name;
    public string mission_desc;
    public string mission_hint;
}
