/*
 * Runs a coin-pack purchase panel. It fills the coin and price labels from inspector arrays, and
 * passes each buy button to the ads_obj-tagged object by message name, sending its own GameObject
 * as the callback target first. Pressing OK returns to whichever panel was last registered through
 * set_prev_panel. In the scene at build index 1, closing the panel also restores the player
 * crosshair and the in-game GUI objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class nec_selection : MonoBehaviour {

    public GameObject main_menu_panel;
    /// <summary>
    /// Set through set_prev_panel, where the latest call wins. While it is null, ok_pressed only
    /// hides this panel.
    /// </summary>
    GameObject prev_panel;
    GameObject ads_obj;
    public static int pack_one_coins;
    public int[] coins_count;
    public string[] buy_prices;
    public Text[] pack_coins_text_fields;
    public Text[] pack_price_text_fields;

    void Start()
    {
        assign_values();
        ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
    }
    void Awake()
    {
        assign_values();
    }
    public void ok_pressed()
    {
        if(GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
        }
        // Only in the scene at build index 1 are the Player and ingamegui objects told to turn the
        // crosshair and their objects back on.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            GameObject.FindGameObjectWithTag("Player").SendMessage("CrossHairOn");
            GameObject.FindGameObjectWithTag("ingamegui").SendMessage("enable_para_objs");
        }
        if (prev_panel)
        {
            prev_panel.SetActive(true);
        }
        this.gameObject.SetActive(false);
       
    }
    void show_val()
    {
        show_values[] counters = FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values counter in counters)
        {

            counter.show();
        }
    }
    public void set_prev_panel(GameObject panel)
    {  
        prev_panel = panel;
    }
    public void buy_coins_pack_one()
    {
        Debug.Log("pack one");
        // Every buy method uses this lookup: ads_obj is searched again if it was not found
        // earlier, and the purchase is skipped if it is still missing.
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            // The callback target is sent before the buy message, so the receiver already holds it
            // when the purchase starts.
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_1");
        }
    }
    public void buy_coins_pack_two()
    {
        Debug.Log("pack two");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_2");
        }
    }
    public void buy_coins_pack_three()
    {
        Debug.Log("pack three");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_3");
        }
    }
    public void buy_coins_pack_fourth()
    {
        Debug.Log("pack fourth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_4");
        }
    }
    public void buy_coins_pack_fifth()
    {
        Debug.Log("pack fifth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_5");
        }
    }
    /// <summary>
    /// coins_count and buy_prices run parallel to the two text arrays and must be at least as long
    /// as them, or indexing throws. Runs in Awake and again in Start, and also sends
    /// get_values_of_coins to ads_obj when one is found.
    /// </summary>
    public void assign_values()
    {
        for (int i = 0; i < pack_coins_text_fields.Length; i++)
        {
            pack_coins_text_fields[i].text = this.coins_count[i].ToString();

        }
        for (int j = 0; j < pack_price_text_fields.Length; j++)
        {
            pack_price_text_fields[j].text = this.buy_prices[j];

        }
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_values_of_coins");
        }
    }
    public void remove_ads()
    {
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
}
