/*
 * Holds the player's money in a static instance and persists it under the PlayerPrefs key money. A
 * preload instance mirrors the full saved total. Otherwise it counts only earnings not yet stored,
 * and Save adds them to the stored total and resets the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {

	static Money instance;

	public int money;

	Text text;

	public bool preload;
	
	// Use this for initialization
	void Start () {
		// A later Start replaces instance, so the last one wins after logging.
		if(instance!=null) Debug.LogError("birden fazla para prefabı var.");
		text=GetComponent<Text>();
		if(preload){ 
			money=PlayerPrefs.GetInt("money",0);
			RefreshMoney();
		}
		instance=this;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void Save(){
		if(instance){ 
			if(instance.preload) { 
				PlayerPrefs.SetInt("money",instance.money);
				PlayerPrefs.Save();
			}else{ 
				PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money",0)+instance.money);
				PlayerPrefs.Save();
				instance.money=0;
			}
		}
	}
	
	public void RefreshMoney(){
		if(text){
			text.text="$"+money;
		}
	}

	/// <summary>
	/// Every change saves at once. Calls made before any Start ran are dropped.
	/// </summary>
	public static void AddMoney(int mon){
		if(instance){
			instance.money+=mon;
			instance.RefreshMoney();
			Save();
		}
	}

	public static void RemMoney(int mon){
		if(instance){
			instance.money-=mon;
			instance.RefreshMoney();
			Save();
		}
	}

	public static int GetMoney(){
		if(instance && instance.preload){
			return instance.money;
		}else{ 
			// A non-preload instance holds only what Save has not stored yet.
			return PlayerPrefs.GetInt("money",0)+(instance ? instance.money : 0);
		}
	}

	[ContextMenu("Parayı Maxla")]
	void MaximizeMoney(){
		PlayerPrefs.SetInt("money",9999999);
	}

	[ContextMenu("Parayı Minle")]
	void MinimizeMoney(){
		PlayerPrefs.DeleteAll();
		
	}


}
