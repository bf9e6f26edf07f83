/*
 * Describes a purchasable item. On Start it shows the price in text_label, if one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class purchase_meta : MonoBehaviour {

    public Text text_label;
    public int number_of_items;
    public int price;
    void Start () {
        if(text_label != null)
        {
            text_label.text = this.price.ToString();
        }
	
	}
}
