/*
 * Each physics step tilts the forward direction ahead by the angular velocity, crosses it with
 * world right and applies that as torque scaled by speed squared.
 */
using UnityEngine;

public class arabadüzlet : MonoBehaviour {
    Rigidbody rigid;
    public float stability = 0.3f;
    public float speed = 2.0f;

    void Start() {
        rigid = GetComponent<Rigidbody> ();
    }

    void Update() {
    
    }

    void FixedUpdate() {
        Vector3 t = Quaternion.AngleAxis(rigid.angularVelocity.magnitude * Mathf.Rad2Deg * stability / speed, rigid.angularVelocity) * this.transform.forward;

        Vector3 e = Vector3.Cross(t, Vector3.right);
        // Floored at 200, so the torque factor is at least 40000; the tilt above used the previous
        // step's value.
        speed = Mathf.Max(Vector3.Dot(rigid.velocity, this.transform.forward) * 10.0f, 200.0f);
        rigid.AddTorque(e * speed * speed);
    
    }
}
