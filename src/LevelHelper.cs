/*
 * After a scene other than index 0 loads, moves to baspos; scene 0 destroys this object.
 */
using UnityEngine;

public class LevelHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void OnLevelWasLoaded(int level){
		if(level==0){
			Destroy(gameObject);
		}else{
			GameObject g= GameObject.Find("baspos");
			if(g) transform.position=g.transform.position;
		}
	}	
}
