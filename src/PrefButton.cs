/*
 * Writes a fixed value into a PlayerPrefs key on click. It colours its child text green while the
 * stored value matches and red otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrefButton : MonoBehaviour, IEventSystemHandler, IPointerClickHandler{

	public string preferenceName;
	public string svalue;
	public int ivalue;
	public bool bvalue;
	public Type type=Type.xstring;

	Text res;
	
	void Start(){
		res=GetComponentInChildren<Text>();
	}

	/// <summary>
	/// There is no xint case here, so that type's text colour is never updated.
	/// </summary>
	void Update () {
		if(res){ 
			switch(type){
				case Type.xstring:
				if(PlayerPrefs.GetString(preferenceName)==svalue){
					res.color=Color.green;
				}else{
					res.color=Color.red;
				}
				break;
				case Type.xbool:
				// This parses as (stored==1)==bvalue, so a missing key counts as false.
				if(PlayerPrefs.GetInt(preferenceName,0)==1==bvalue){
					res.color=Color.green;
				}else{
					res.color=Color.red;
				}
				break;
			}
		}
	}

	public enum Type{
		xbool,xint,xstring		
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		switch(type){
			case Type.xstring:
				PlayerPrefs.SetString(preferenceName,svalue);
				break;
			case Type.xbool:
				PlayerPrefs.SetInt(preferenceName,bvalue?1:0);
				break;
			case Type.xint:
				PlayerPrefs.SetInt(preferenceName,ivalue);
				break;

		}
		PlayerPrefs.Save();
	}
}
