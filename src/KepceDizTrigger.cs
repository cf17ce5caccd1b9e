using UnityEngine;
using System.Collections.Generic;

public class KepceDizTrigger : MonoBehaviour {
	//kaç kepce olacagi
	public int objectcount;
	[HideInInspector]
	public int olmasıgereken;
	[HideInInspector]
	public bool bittimi;
	//içeriye giren kepcenin layeri
	public int layertag=9;

	//içerdeki kepceleri gösterme
	public List<GameObject> objs=new List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.layer==layertag){
			objectcount++;
			bittimi=objectcount>=olmasıgereken;
			objs.Add(other.gameObject);
		}
	}

	void OnTriggerExit(Collider other){
		// The Contains check stops an exit from lowering the count for a bucket that removeObject
		// already dropped.
		if(other.gameObject.layer==layertag && objs.Contains(other.gameObject)){
			objs.Remove(other.gameObject);
			objectcount--;
			bittimi=objectcount>=olmasıgereken;
		}
	}

	public void removeObject(GameObject g){
		objs.Remove(g);
		objectcount--;
		bittimi=objectcount>=olmasıgereken;
		
	}

}
