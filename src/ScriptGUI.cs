using UnityEngine;

/// <summary>
/// The on-screen controls of one Activable: its children show only while that Activable's object
/// is active.
/// </summary>
public class ScriptGUI : MonoBehaviour {

	public Activable activable;

	public void refresh(){
		foreach (Transform c in transform)
		{
			c.gameObject.SetActive(activable.gameObject.activeInHierarchy);
		}
	}
}
