// Stand-in for the ad and billing plug-in, on the object tagged ads_obj in each scene. It writes each
// request it is sent, shows no ads and answers every purchase unpaid, granting nothing.
using UnityEngine;

public class ads_manager : MonoBehaviour {
	GameObject callback_obj;

	void asked(string what){
		print("ads: " + what);
	}

	void buy(string item){
		asked("buy " + item + " for " + (callback_obj == null ? "nobody" : callback_obj.name) + ": unpaid, nothing granted");
	}

	public void show_fb_custom_banner(){ asked("show banner: no ad"); }
	public void dispose_custom_banner(){ asked("hide banner"); }
	public void get_callback_gameobject(GameObject obj){ callback_obj = obj; }
	public void get_values_of_coins(){ asked("coin pack prices"); }
	public void buy_remove_ads(){ buy("remove ads"); }
	public void buy_unlock_all_characters(){ buy("unlock all characters"); }
	public void buy_cash_pack_1(){ buy("cash pack 1"); }
	public void buy_cash_pack_2(){ buy("cash pack 2"); }
	public void buy_cash_pack_3(){ buy("cash pack 3"); }
	public void buy_cash_pack_4(){ buy("cash pack 4"); }
	public void buy_cash_pack_5(){ buy("cash pack 5"); }
}
