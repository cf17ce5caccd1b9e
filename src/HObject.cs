/*
 * Base for purchasable vehicles: ownership persists in PlayerPrefs under name, Buy charges Money
 * once, and Update tracks signed forward speed and resets on Fire2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public abstract class HObject : MonoBehaviour {

	public string name;
	public int price;
	public bool bought {
		set {
			// Stored as 1 or 0 under name, so objects sharing a name share ownership.
			PlayerPrefs.SetInt (name, value ? 1 : 0);
			PlayerPrefs.Save ();
		}
		get {
			return PlayerPrefs.GetInt (name, 0) == 1;
		}
	}
	public bool Buy () {
		if (bought)
			return true;
		if (Money.GetMoney () >= price) {
			Money.RemMoney (price);
			bought = true;
			return true;
		}
		return false;
		
	}
	[HideInInspector]
	public	float throttle;
	[HideInInspector]
	public	float brake;
	[HideInInspector]
	public	float handbrake;
	[HideInInspector]
	public	float speed;
	[HideInInspector]
	public	float rpm;
	[HideInInspector]
	public	float shiftuprpm;
	public	int gear;
	private Rigidbody rigid;
	

	public virtual void Start () {
		// Overrides of Start must call this base, or rigid stays unset.
		rigid = GetComponent<Rigidbody> ();
	}
	public virtual void Update()
	{
		if (rigid) {
			// Negative when reversing, since velocity is projected on the facing direction.
			speed = Vector3.Dot (rigid.velocity, transform.forward);
		}
		if (CrossPlatformInputManager.GetButtonDown ("Fire2")) {
			Reset ();
		}
	}

	public void Reset()
	{
		Vector3 euler = transform.localEulerAngles;
		// Keeps only yaw, righting a flipped vehicle, then lifts it 1.6 units.
		rigid.MoveRotation (Quaternion.Euler (0, euler.y, 0));
		rigid.MovePosition (rigid.position + Vector3.up * 1.6f);
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
	}

	
}
