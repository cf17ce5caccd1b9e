/*
 * Deactivates its game object sure seconds after each time it is enabled.
 */
using UnityEngine;
using System.Collections;

public class AutoDisable : MonoBehaviour {

	public float sure;

	void OnEnable(){
		StartCoroutine(sil());
	}

	IEnumerator sil(){
		yield return new WaitForSeconds(sure);
		gameObject.SetActive(false);
	}

}
