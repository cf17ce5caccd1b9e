/*
 * Applies the saved quality level, keeping the current one when none is stored.
 */
using UnityEngine;

public class RestoreQuality : MonoBehaviour {

	// Use this for initialization
	void Start () {
		QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality",QualitySettings.GetQualityLevel()));
		
	}
}
