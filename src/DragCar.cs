/*
 * Drives one drag-race car along its local X axis. Before DragCar.running is set, calls to
 * throttlewithbrake and donormal build a burnout speed. That speed spins the rear wheels, shakes
 * the chassis, plays tyre smoke and swings the car around its front axle. Once running, speed
 * grows by torque each frame and is capped just under the current gear's top speed. Bot cars
 * (botmu) throttle themselves and shift through a delayed coroutine. A player car relies on
 * outside calls to change currgear.
 */
using UnityEngine;
using System.Collections;

public class DragCar : MonoBehaviour {

    public bool botmu=false;
	public bool brake=true;
	public bool onkaldir=true;
    private bool atcakmi = false;
    public Transform chassis;
	public Transform fl;
	public Transform fr;
	public Transform rl;
	public Transform rr;
	private ParticleSystem prl;
	private ParticleSystem prr;
	public float torque;
	public float maxspeed;
	public int gearcount;
	public float[] gearratios;
	public int currgear=0;
	public AudioSource engine;
	/// <summary>
	/// Static, so one flag switches every car from the countdown phase to racing.
	/// </summary>
	static public bool running=false;
	private Vector3 onpos;
	private Vector3 arkapos;
	/// <summary>
	/// This class only stores burnout; DragRaceController adds to it and reads it.
	/// </summary>
	[HideInInspector]
	public float burnout=0;

    /// <summary>
    /// Set only for bots, to the last other DragCar found in Start. randomvitesat reads its
    /// position.
    /// </summary>
    DragCar enemy;

    void Start(){
		prl=rl.GetComponentInChildren<ParticleSystem>();
		prr=rr.GetComponentInChildren<ParticleSystem>();
		// Each gear's top speed grows as (i+1)*(i+3), scaled so the last gear reaches maxspeed;
		// with gearcount 4 and maxspeed 240, maxperg is 240/80/6 = 0.5 and the tops are 30, 80,
		// 150, 240.
		float maxperg=maxspeed/(gearcount*20)/(gearcount+2);
		gearratios=new float[gearcount];
		for (int i = 0; i < gearratios.Length; i++)
		{
			gearratios[i]=(i+1)*20*maxperg*(i+3);
		}
		engine=GetComponent<AudioSource>();
		engine.loop=true;
        // These are the midpoints of the front and rear wheel pairs, used as pivots for drifting
        // and for lifting the nose.
        onpos = (fl.position + fr.position) / 2f;
        arkapos = (rl.position + rr.position) / 2f;
        // The int overload excludes 10, so the first drift target is 2 to 9 degrees.
        drift=Random.Range(2,10); 
        if(botmu){

            foreach (DragCar dc in FindObjectsOfType<DragCar>())
            {
                if(dc!=this) enemy=dc;
            }
            
        }
	}

    /// <summary>
    /// Divided by 3.6 for the per-second move: a carspeed of 36 moves 10 units per second.
    /// </summary>
    public float carspeed;
    public bool ondusur=false;
    /// <summary>
    /// Burnout wheel speed from 0 to 300. throttlewithbrake raises it, and donormal or the racing
    /// branch bring it down.
    /// </summary>
    public float bspeed;
    Vector3 temp;

    void Update()
    {
		if(running) { 
			if(prl.isPlaying){ prl.Stop(); prr.Stop();}
			float ttorque=torque;
			Vector3 chassisRot=chassis.localEulerAngles;
			chassisRot.z=Mathf.LerpAngle(chassisRot.z,3f,Time.deltaTime);
			// Leftover burnout shakes the chassis, with amplitude growing past 30: a bspeed of 180
			// gives 1 degree. bspeed eases toward -1, so it drops below 1 and the shake stops.
			if(bspeed>1f){
				chassisRot.x=Mathf.Max(0,(bspeed-30)/150f)*Mathf.Sin(Time.time*30);
				bspeed=Mathf.Lerp(bspeed,-1f,Time.deltaTime*2);
			}else{ 
				chassisRot.x=Mathf.LerpAngle(chassisRot.x,0f,Time.deltaTime);
			}
			chassisRot.y=Mathf.LerpAngle(chassisRot.y,0f,Time.deltaTime);
			chassis.localEulerAngles=chassisRot;

            // Below 70% of the previous gear's top, torque is halved. With tops 30 and 80, a speed
            // of 20 in currgear 1 gives 20/30 = 0.67.
            if (currgear > 0 && (carspeed / gearratios[currgear - 1]) < 0.7f)
            {
                ttorque = ttorque / 2;
                if (!botmu) Debug.Log("düsüktork");
            }

            carspeed += ttorque * Time.deltaTime;
            
            float tempspeed = carspeed / 3.6f;           
			transform.Translate((tempspeed) * Time.deltaTime,0,0);
            // A bot schedules a shift past 80% of the gear's top, and atcakmi keeps only one shift
            // pending.
            if(botmu && carspeed/gearratios[currgear]>.8f && !atcakmi){
                atcakmi=true;
                StartCoroutine(randomvitesat());
            }
			if (currgear+1 < gearcount)
			{
				if (carspeed >= gearratios[currgear])
				{
                    if(botmu){
                        if(!atcakmi){
                            atcakmi=true;
                            StartCoroutine(randomvitesat());
                        }


                    }else{
					    // A player car is held just under the limit until something outside raises
					    // currgear.
					    carspeed = gearratios[currgear]-1;
                    }
				}
			}
            // This cap applies in every gear, including the last.
            if (carspeed >= gearratios[currgear])
            
            {
                carspeed = gearratios[currgear] - 1;
            }
            // Rear wheels add any leftover burnout spin to the road speed.
            rl.Rotate(0,0,-carspeed-bspeed);
			rr.Rotate(0,0,-carspeed-bspeed);

			fl.Rotate(0,0,-carspeed);
			fr.Rotate(0,0,-carspeed);

            temp=transform.eulerAngles;
            temp.y=Mathf.LerpAngle(temp.y,0f,Time.deltaTime * 1f); //change this if it's slow or fast
            transform.eulerAngles=temp;

			// onkaldir starts true, so after launch the nose tilts up around the rear axle,
			// slowing as the angle nears 25. Past 20 degrees ondusur takes over and tilts it back
			// to 1.
			if(onkaldir){
				arkapos=(rl.position+rr.position)/2f;
				transform.RotateAround(arkapos,Vector3.forward,(25-temp.z)*Time.deltaTime/2);
				if(temp.z>20) {
                    onkaldir=false;
                    ondusur=true;
                }
			}
			else if(ondusur){
				arkapos=(rl.position+rr.position)/2f;
				transform.RotateAround(arkapos,Vector3.forward,(1-temp.z)*Time.deltaTime);
				if(temp.z<=1)ondusur=false;
			}
			

		}else{
            // Player cars get throttlewithbrake or donormal from DragRaceController each frame
            // instead.
            if(botmu) throttlewithbrake();
			rl.Rotate(0,0,-bspeed);
			rr.Rotate(0,0,-bspeed);
			
			Vector3 chassisRot=chassis.localEulerAngles;
			chassisRot.z=-chassisrot;
			chassisRot.x=Mathf.Max(0,(bspeed-30)/150f)*Mathf.Sin(Time.time*30);
			// Above a burnout speed of 30, the rear smokes and the car yaws about the front axle
			// as currdrift eases toward drift+2. Reaching the target draws a negative target and
			// sets revdrift. Falling to or below a negative target draws a positive target again.
			if(bspeed>30){
				prl.Play();
				prr.Play();
				float nextdrift=Mathf.Lerp(currdrift,drift+2f,Time.deltaTime*3f);
				transform.RotateAround(onpos,Vector3.up,nextdrift-currdrift);
                currdrift = nextdrift;
                if (currdrift >= drift)
                {
                    drift = Random.Range(2, 10) * -1;
                    revdrift = true;
                }else if (drift >= currdrift && revdrift) { 
                    drift = Random.Range(2, 10);
                    revdrift = false;
                }
				
			}
            else if (prl.isPlaying) { prl.Stop(); prr.Stop(); }
            chassis.localEulerAngles =chassisRot;

        }
	}
    /// <summary>
    /// Pre-start roll, applied negated to the chassis.
    /// </summary>
    float chassisrot=0;

    float tochassis=0;
    float drift=0;
    float currdrift=0;
    bool revdrift;

    /// <summary>
    /// bspeed climbs 30 per second up to 300, so reaching the smoke threshold of 30 takes one
    /// second.
    /// </summary>
    public void throttlewithbrake(){
       bspeed +=30*Time.deltaTime;
		bspeed=Mathf.Min(300f,bspeed);
        chassisrot = Mathf.Lerp(chassisrot, 2f, Time.deltaTime*5f);
        tochassis=  chassisrot;
	}

	/// <summary>
	/// Each call keeps 14/15 of bspeed, so 300 becomes 280. The decay therefore follows the frame
	/// count. chassisrot shrinks only while it is above 0.1.
	/// </summary>
	public void donormal(){
       if (chassisrot > .1f)
        {
            chassisrot = Mathf.Lerp(chassisrot, -chassisrot/2 , Time.deltaTime * 3f);
        }
        bspeed = bspeed-bspeed / 15f;
		
		bspeed =  Mathf.Max(0f,bspeed);
	}

	/// <summary>
	/// Editor action that fills the chassis and wheel slots from descendants whose names contain
	/// these words, ignoring case.
	/// </summary>
	[ContextMenu("Otomatik Tekervs seç")]
	void otoSec(){
		chassis=buliçinde(transform,"carBody");
		fl=buliçinde(transform,"FrontL");
		fr=buliçinde(transform,"FrontR");
		rl=buliçinde(transform,"BackL");
		rr=buliçinde(transform,"BackR");
	}

	/// <summary>
	/// Depth-first: it tests each child and then that child's subtree before the next sibling. It
	/// returns null when nothing matches.
	/// </summary>
	Transform buliçinde(Transform ana,string ismi){
		foreach (Transform a in ana)
		{
			if(a.name.ToUpper().Contains(ismi.ToUpper()) ) return a;
			Transform s =buliçinde(a,ismi);
			if(s!=null) return s;
		}
		return null;
	}

    /// <summary>
    /// Bot gear change after a random 0.05 to 0.6 second delay. In the top gear, currgear is
    /// clamped and atcakmi stays set, so no further shift is scheduled.
    /// </summary>
    IEnumerator randomvitesat(){
        yield return new WaitForSeconds(Random.Range(.05f,.6f));

        currgear++;
        if (currgear >= gearcount) currgear = gearcount-1;
        else {
            float distance=enemy.transform.position.x-transform.position.x;
            // distance is positive when the other car leads, and rnd is 0 to 9. When level, 8 or 9
            // gains 2 and 3 to 7 gains 0.5. When 2 behind, 4 to 9 gains 2.
            float rnd = Random.Range(0,10);
            if(rnd>7-(distance*2)) carspeed+=2;
            else if(rnd>2+distance) carspeed+=.5f;
            else{
               
                if(enemy.transform.position.x-transform.position.x>8) carspeed+=2;
                 if(enemy.transform.position.x-transform.position.x>3) carspeed+=.5f;
            }

            currgear=Mathf.Min(currgear,gearcount-1);
            atcakmi=false;
        }

        
    }

}
