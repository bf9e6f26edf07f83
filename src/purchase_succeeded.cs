/*
 * Keeps the coin total and the ads flag in PlayerPrefs. Awake seeds ads_bought to 0 if it is
 * absent and sets the static should_show_ads from it. set_coins_value adds to total_coins and then
 * notifies the current scene's coin display, which it picks by the scene index that
 * OnLevelWasLoaded records.
 */
using UnityEngine;

public class purchase_succeeded : MonoBehaviour {
	public static bool should_show_ads;
	/// <summary>
	/// Stays 0 until a scene loads after this object exists, so until then set_coins_value takes
	/// the scene 0 branch.
	/// </summary>
	int scene_no;
	void OnLevelWasLoaded(int level){
		scene_no=level;
	}
	void Awake(){
		set_ads_playerprefs();
		check_should_show_ads();
	}
	void Start () {
		
	}

	public void ads_purchased_CB(){
	}

	//Coins purchase
	public void coins1PurchaseSuccessCb () {
	}
	
	public void coins2PurchaseSuccessCb () {
	}
	
	public void coins3PurchaseSuccessCb () {
	}
	
	public void coins4PurchaseSuccessCb () {
	}
	
	public void set_coins_value(int value){
		
		int total_coins=PlayerPrefs.GetInt("total_coins");
		total_coins+=value;
		PlayerPrefs.SetInt("total_coins",total_coins);
		
		// Scene 0 notifies the main camera and scene 1 notifies the ingamegui object; any other
		// index only saves the total.
		switch (scene_no) {
		case 0:
			if(Camera.main!=null){
				Camera.main.SendMessage("coins_increased");
			}
			else{
				print ("Camera not found");
			}
			break;
		case 1:
			if(GameObject.FindGameObjectWithTag("ingamegui")!=null){
				GameObject obj=GameObject.FindGameObjectWithTag("ingamegui");
				obj.SendMessage("coins_increased");
			}
			break;
		}
	}
	
	public void set_ads_playerprefs(){
		if(!PlayerPrefs.HasKey("ads_bought")){
			PlayerPrefs.SetInt("ads_bought",0);
		}
	}
	
	public void check_should_show_ads(){
		if(PlayerPrefs.GetInt("ads_bought")==1){
			should_show_ads=false;
		}
		else{
			should_show_ads=true;
		}
	}
}
