using UnityEngine;

public class GoOnStart : MonoBehaviour {

	public string togo;

	/// <summary>
	/// Loading scene 0 destroys this object. In any other scene it moves to the object named by
	/// togo, if one exists.
	/// </summary>
	void OnLevelWasLoaded(int level){
		if(level==0){
			Destroy(gameObject);
		}else{
			if(GameObject.Find(togo))
				transform.position=GameObject.Find(togo).transform.position;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
