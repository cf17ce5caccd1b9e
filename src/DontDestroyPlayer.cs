/*
 * On click, gives the object tagged Player a LevelHelper and keeps that object alive across scene
 * loads.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DontDestroyPlayer : MonoBehaviour, IEventSystemHandler, IPointerClickHandler {

	public void OnPointerClick(PointerEventData eventData)
	{
		GameObject.FindGameObjectWithTag("Player").AddComponent<LevelHelper>();
		Debug.Log("player found"+GameObject.FindGameObjectWithTag("Player").name);
		DontDestroyOnLoad(GameObject.FindGameObjectWithTag("Player"));
	}
}
