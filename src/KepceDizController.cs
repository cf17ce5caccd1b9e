using UnityEngine;

public class KepceDizController : MonoBehaviour {

	public float aradakiMesafe=1;

	//kepceleri hangi çeşitlerden kaçar sıralayacağımız
	int[] bolum;
	int[] bolumtas;

	public GameObject pref;

	KepceDizTrigger[] triggers;

	// Use this for initialization
	void Start () {
		bolum =new int[2];
		bolum[0]=2;
		bolum[1]=1;

		bolumtas=new int[bolum.Length];

		triggers=new KepceDizTrigger[bolum.Length];

		for (int k = 0; k < bolum.Length; k++)
		{
			GameObject g =Instantiate(pref);
			g.transform.position=transform.position+Vector3.up*aradakiMesafe*k;
			// Each row's trigger is widened by one unit for each extra bucket it must hold.
			g.transform.localScale+=Vector3.right*(bolum[k]-1);

			triggers[k]=g.GetComponent<KepceDizTrigger>();
			triggers[k].olmasıgereken=bolum[k];
		}	
	}
	
	// Update is called once per frame
	void Update () {
		bool d=true;

		//tüm triggerlardaki tamamlanma durumlarını kontrol ediyor.
		foreach (KepceDizTrigger a in triggers)
		{
			d=d&&a.bittimi;
		}
		// A bucket that sits in a row and also overlaps the row above is counted only in the lower
		// row, so the upper row's completion is checked again.
		if(d){
			//sıralanan kepcelerin triggerlarını gezip üst olan triggerlara geçiyor.
			for (int i = 0; i < bolum.Length-1; i++)
			{
				foreach (GameObject a in triggers[i].objs)
				{
					if(triggers[i+1].objs.Contains(a)){ 
						triggers[i+1].removeObject(a);
						d=d&&triggers[i+1].bittimi;
					}

				}
			}
			if(d) Debug.LogError("bitti");
		}
	}
}
