/*
 * Drives game components with simulated keys and time through Engine.Run and Engine.Frame, then
 * checks transforms, rigidbody motion and captured stderr. The tests cover held-key bucket
 * rotation, the bucket-row puzzle and its counts, speed-dependent stabiliser turning, and the
 * signed speed and Fire2 reset of an HObject subclass.
 */
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class MachineTests : SceneTest {

	[Fact]
	public void BucketTurnsWhileAKeyIsHeldStopsAtItsLimitsAndSwingsWhenAnimated() {
		KepceUcu bucket = Make<KepceUcu>("kepce");
		bucket.positive = KeyCode.Q;
		bucket.negative = KeyCode.E;
		bucket.maxValue = 20;
		bucket.minValue = -10;
		bucket.multiplier = 2;
		CrossPlatformInputManager.Press(KeyCode.Q);
		Engine.Run(2);
		Assert.InRange(bucket.transform.eulerAngles.y, 40, 42);
		CrossPlatformInputManager.Release(KeyCode.Q);
		CrossPlatformInputManager.Press(KeyCode.E);
		Engine.Run(2);
		// Euler angles wrap into 0–360, so 339–340 means about -20 degrees after E is held.
		Assert.InRange(bucket.transform.eulerAngles.y, 339, 340);
		CrossPlatformInputManager.Release(KeyCode.E);
		bucket.animate = true;
		Engine.Run(1);
		// With animate set, the yaw swings to the positive side in the first second and back below
		// zero in the next.
		Assert.InRange(bucket.transform.eulerAngles.y, 30, 40);
		Engine.Run(1);
		Assert.InRange(bucket.transform.eulerAngles.y, 340, 350);
	}

	/// <summary>
	/// Builds a half-scale collider on layer 9 at (x, y, 0) for the row puzzle.
	/// </summary>
	static GameObject Bucket(float x, float y) {
		GameObject bucket = new GameObject("kepce") { layer = 9 };
		bucket.AddComponent<Collider>();
		bucket.transform.position = new Vector3(x, y, 0);
		bucket.transform.localScale = new Vector3(.5f, .5f, .5f);
		return bucket;
	}

	[Fact]
	public void EveryRowFullLogsBittiAndABucketTakenOutLowersTheCount() {
		StringWriter log = new StringWriter();
		Console.SetError(log);
		GameObject row = new GameObject("row");
		row.AddComponent<Collider>();
		row.AddComponent<KepceDizTrigger>();
		// The row template sits far below at y -50, clear of the buckets.
		row.transform.position = new Vector3(0, -50, 0);
		Make<KepceDizController>("puzzle").pref = row;
		// Two buckets below; the second also overlaps the row above, so that row is still short.
		GameObject first = Bucket(-.5f, 0);
		Bucket(.5f, .5f);
		GameObject third = Bucket(9, 0);
		Engine.Run(.1f);
		Assert.DoesNotContain("bitti", log.ToString());
		// Moving the spare bucket onto the upper row fills it, so bitti is expected in the
		// captured stderr.
		third.transform.position = new Vector3(0, 1.2f, 0);
		Engine.Run(.1f);
		Assert.Contains("bitti", log.ToString());
		first.transform.position = new Vector3(20, 0, 0);
		Engine.Run(.1f);
		// Picks the row that needs two buckets; with the first one moved away, its count drops to
		// 1 and it is no longer complete.
		KepceDizTrigger below = Array.Find(UnityEngine.Object.FindObjectsOfType<KepceDizTrigger>(), t => t.olmasıgereken == 2);
		Assert.Equal(1, below.objectcount);
		Assert.False(below.bittimi);
	}

	[Fact]
	public void StabiliserTurnsTheForwardTowardPlusXHarderWithSpeed() {
		Rigidbody body = Make<Rigidbody>("car");
		body.gameObject.AddComponent<arabadüzlet>();
		Engine.Frame(.02f);
		// At rest the turn rate is 200 squared times fixedDeltaTime; at 30 along z it is 300
		// squared.
		Assert.Equal(200 * 200 * Time.fixedDeltaTime, body.angularVelocity.y, 1);
		body.angularVelocity = Vector3.zero;
		body.velocity = new Vector3(0, 0, 30);
		Engine.Frame(.02f);
		Assert.Equal(300 * 300 * Time.fixedDeltaTime, body.angularVelocity.y, 1);
		body.angularVelocity = Vector3.zero;
		body.transform.eulerAngles = new Vector3(0, 90, 0);
		Engine.Frame(.02f);
		Assert.Equal(0, body.angularVelocity.magnitude, 2);
	}

	[Fact]
	public void VehicleSpeedIsSignedAndFire2SetsItUpright() {
		Vehicle truck = Make<Vehicle>("truck");
		Rigidbody body = truck.gameObject.AddComponent<Rigidbody>();
		truck.transform.position = new Vector3(1, 2, 3);
		truck.transform.eulerAngles = new Vector3(20, 90, 10);
		body.velocity = truck.transform.forward * -5;
		body.angularVelocity = new Vector3(1, 1, 1);
		Engine.Frame(.02f);
		Assert.Equal(-5, truck.speed, 3);
		CrossPlatformInputManager.Press("Fire2");
		Engine.Frame(.02f);
		Engine.Frame(.02f);
		// Fire2 lifts the truck from y 2 to 3.6, keeps its yaw facing +x, sets it upright and
		// zeroes its motion.
		Assert.Equal(3.6f, truck.transform.position.y, 3);
		Assert.Equal(1, truck.transform.forward.x, 3);
		Assert.Equal(1, (truck.transform.rotation * Vector3.up).y, 3);
		Assert.Equal(0, body.velocity.magnitude);
		Assert.Equal(0, body.angularVelocity.magnitude);
	}
}
