/*
 * Rotates this object about world up while a positive or negative key is held, tracking the turned
 * angle in value. It stops turning past minValue or maxValue. With no key held and animate set, it
 * swings back and forth between those limits on its own.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class KepceUcu : MonoBehaviour {

	public Axis rotAxis;
	public float minValue;
	public float maxValue;
	float value=0;
	public bool animate=false;

	public KeyCode positive;
    public KeyCode negative;

    public int multiplier = 1;

	bool animIn;

	public enum Axis{
		X,
		Y,
		Z,		
	}

	Vector3 getAxis(){
		switch (rotAxis)
		{
			case Axis.X: return Vector3.right;
			case Axis.Y: return Vector3.up;
			case Axis.Z: return Vector3.forward;
		}
		return Vector3.up;
	}

	float getValue(Vector3 v){
		switch (rotAxis)
		{
			case Axis.X: return v.x;
			case Axis.Y: return v.y;
			case Axis.Z: return v.z;
		}
		return v.y;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		bool a = CrossPlatformInputManager.GetKey(positive);
        bool b = CrossPlatformInputManager.GetKey(negative);

        int coef = 0;
        if (a) coef = 1;
        else if (b) coef = -1;

        if (coef != 0)
        {
			
			// The limit is checked before stepping, so value can overshoot by one step. The
			// opposite key still turns it back.
			if(value>maxValue && a || value < minValue && b) {
				return;
			}

            // The turn runs at 30 degrees per second. value takes the unscaled step, so with
            // multiplier 2 the object turns twice as far as value records.
            float step = Time.fixedDeltaTime * 30 * coef;
			
            transform.Rotate(Vector3.up, step*multiplier, Space.World);
			value+=step;
        }
        else if (animate)
        {
			float step=(animIn?1:-1) * Time.fixedDeltaTime * 30;
            transform.Rotate(Vector3.up, step*multiplier, Space.World);
			value+=step;
			if(value<minValue){ 
				animIn=true;
			}else if(value>maxValue){
				animIn=false;
			}
        }
	}
	
}
