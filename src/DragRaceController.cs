/*
 * Runs the race HUD and the start sequence. For five seconds startgame waits while the throttle
 * button feeds the player car's burnout and swings the rev needle. It then sets DragCar.running,
 * narrows the shift zone and hides the button. During the race, Update drives the rev needle,
 * engine pitch, speedometer and the two progress sliders. upgear rewards shifts made while the
 * needle is inside the zone.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DragRaceController : MonoBehaviour {

    public Image ibre;  
    public Image serit;
    public Image speedometer;
    public Button bthrottle;
    public float throttle=0;
    public float maxrot=-173;
	public float minrot=70;

    public DragCar car;
    public DragCar enemy;
    public float roadlenght;
    public Slider scar;
    public Slider senemy;
    public AutoDisable niceshift;
    public AutoDisable greatshift;

    Vector3 startpos;

    void Start () {
        StartCoroutine(startgame());
        startpos=car.transform.position;
	}
	void Update () {
		if(DragCar.running)
		{	
			Vector3 irot=ibre.transform.eulerAngles;

            // Fraction of the current gear's top speed, with bspeed/300 adding at most one speed
            // unit. For example, carspeed 40 in a gear topping at 80 gives 0.5 and a pitch of
            // 1.75.
            float revmeter = (car.carspeed+(car.bspeed/300))/car.gearratios[car.currgear];
			irot.z=Mathf.LerpAngle(irot.z, minrot+(revmeter*(maxrot-minrot)) ,Time.deltaTime*2);
			car.engine.pitch=1+revmeter*1.5f;
			ibre.transform.eulerAngles=irot;
			irot=speedometer.transform.eulerAngles;
			// Maps speeds 0 to 360 onto 80 down to -180 degrees.
			irot.z=80+(car.carspeed/360)*(-260);
			speedometer.transform.eulerAngles=irot;

			// Both sliders measure from the player's start x as a fraction of roadlenght.
			scar.value=(car.transform.position.x-startpos.x)/roadlenght;
			senemy.value=(enemy.transform.position.x-startpos.x)/roadlenght;
		}else
        {

			Vector3 irot=ibre.transform.eulerAngles;
			irot.z=minrot+throttle*(maxrot-minrot);
			ibre.transform.eulerAngles=irot;

			if(thdown){
				throttle+=1f*Time.deltaTime;
				// Once past 1.05, throttle drops back to 1, so holding the button keeps it near
				// full.
				if(throttle>1.05f) throttle=1f;
				car.throttlewithbrake();
			}else{
				throttle=Mathf.Max(0,throttle-.35f*Time.deltaTime);
				car.donormal();
			}

			// Needle angle past the zone's start, offset by 89. Time spent between 0 and
			// fillAmount*360 adds to burnout, and startgame adds 2 speed if that total exceeds 4
			// seconds.
			float zoneangle=ibre.transform.localEulerAngles.z-89-serit.transform.localEulerAngles.z;
			if(zoneangle< (serit.fillAmount*360) && zoneangle>0){
				car.burnout+=1f*Time.deltaTime; 
			}
			car.engine.pitch=1+throttle*1.5f;
			
		}
	}
	IEnumerator startgame(){
		yield return new WaitForSeconds(5f);
        car.brake = false;
        DragCar.running=true;
		serit.rectTransform.eulerAngles=new Vector3(0,0,154);
		serit.fillAmount=.06f;
		Debug.Log("burnout: "+car.burnout);
		if(car.burnout>4) car.carspeed+=2;
		bthrottle.gameObject.SetActive(false);
	}

	bool thdown=false;

	public void throttledown(){
		thdown=true;
	}

	public void throttleup(){
		thdown=false;
	}

	/// <summary>
	/// Refused before the race and in the top gear. A shift under 2.5 degrees into the zone is
	/// great (+2); deeper in the zone it is nice (+0.5). Each shift narrows the zone by
	/// 0.06/gearcount, for example 0.015 with 4 gears, even when the shift missed.
	/// </summary>
	public void upgear(){
		if(!DragCar.running) return;
        if (car.gearcount <= car.currgear + 1) return;
        car.currgear++;
		float zoneangle =ibre.transform.localEulerAngles.z-89-serit.transform.localEulerAngles.z;
		if(zoneangle< (serit.fillAmount*360) && zoneangle>0) {
            if(zoneangle<2.5f){ 
                greatshift.gameObject.SetActive(true);
                 car.carspeed+=2;
            
            }else{ 
                 niceshift.gameObject.SetActive(true);
                  car.carspeed+=.5f;
            }
       

          }
        Debug.LogError(zoneangle);
		serit.fillAmount-=.06f/car.gearcount;

	}

	public void downgear(){
		if(!DragCar.running) return;
		car.currgear=Mathf.Max(0,car.currgear-1);

	}

}
