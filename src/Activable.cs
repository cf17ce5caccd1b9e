/*
 * Marks objects with a type byte so a parent can find a child by that byte. Activation changes
 * also ask every ScriptGUI in the scene to refresh.
 */
using UnityEngine;

public class Activable : MonoBehaviour {
	public byte type;
	public Camera Camerasi;

	/// <summary>
	/// Found lazily on first read from the child Activable whose type is 166. It stays null if no
	/// such child exists or the child has no Camera.
	/// </summary>
	public Camera cam
	{
		get{
			if(Camerasi==null){
				GameObject cam=getactivableinchild(166);
				if(cam!=null)Camerasi=cam.GetComponent<Camera>();
			}
			return Camerasi;
		} 
		set{
			Camerasi=value;
		} 
	}

	public void SetActive(bool val){
		gameObject.SetActive(val);
		foreach(ScriptGUI c in FindObjectsOfType<ScriptGUI>()){
			c.refresh();
		}
	}

	public GameObject getactivableinchild(byte type){
		foreach(Activable a in GetComponentsInChildren<Activable>(true)){
			if(a.type==type) return a.gameObject;
		}
		return null;
	}
}
