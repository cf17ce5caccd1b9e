/*
 * Drives the scene from DragRaceScene.Build through the controller's own actions and engine
 * frames, then checks the player's car, the bot and the race UI. StartRace holds the throttle for
 * half a second and checks that throttle, engine pitch and needle have risen. It may then let go,
 * and it steps single frames until DragCar.running turns true, so the tests that use it begin on
 * the race's first running frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Through the controller and the cars as the example's scene joins them.
public class DragRaceTests : SceneTest {

	static DragRaceController StartRace(bool holdThrottle) {
		DragRaceController race = DragRaceScene.Build();
		race.throttledown();
		Engine.Run(.5f);
		Assert.True(race.throttle > .4f);
		Assert.True(race.car.engine.pitch > 1.6f);
		Assert.InRange(race.ibre.transform.eulerAngles.z, 300, 360);
		if (!holdThrottle) race.throttleup();
		while (!DragCar.running) Engine.Frame(1 / 60f);
		return race;
	}

	[Fact]
	public void ThrottleHeldInTheZoneAddsTwoToTheStartingSpeed() {
		DragRaceController race = StartRace(true);
		Assert.True(race.car.burnout > 4);
		Assert.Equal(2, race.car.carspeed);
		Assert.False(race.bthrottle.gameObject.activeSelf);
	}

	[Fact]
	public void ReleasedThrottleGivesNoStartingSpeed() {
		DragRaceController race = StartRace(false);
		Assert.True(race.car.burnout < 4);
		Assert.Equal(0, race.car.carspeed);
	}

	[Fact]
	public void ShiftsInTheZoneAddSpeedAndShowThePopUps() {
		DragRaceController race = StartRace(false);
		Engine.Run(3);
		float held = race.car.carspeed;
		Assert.InRange(held, 29, 29.99f);
		// A needle at 154 + 89 + 10 = 253 degrees gives the nice shift, adding 0.5. At 244 the
		// next shift adds 2 more, reaching held + 2.5, and the zone shrinks to 0.03 from the 0.3
		// that Build gave it.
		race.ibre.transform.localEulerAngles = new Vector3(0, 0, 154 + 89 + 10);
		race.upgear();
		Assert.Equal(held + .5f, race.car.carspeed);
		Assert.True(race.niceshift.gameObject.activeSelf);
		race.ibre.transform.localEulerAngles = new Vector3(0, 0, 154 + 89 + 1);
		race.upgear();
		Assert.Equal(held + 2.5f, race.car.carspeed);
		Assert.True(race.greatshift.gameObject.activeSelf);
		Assert.Equal(.03f, race.serit.fillAmount, 4);
		race.upgear();
		race.upgear();
		Assert.Equal(3, race.car.currgear);
		Engine.Run(1);
		Assert.True(race.scar.value > 0);
		Assert.InRange(race.speedometer.transform.eulerAngles.z, 1, 79);
		// Five downgears from index 3 stop at 0, so the gear never goes below the first.
		for (int i = 0; i < 5; i++) race.downgear();
		Assert.Equal(0, race.car.currgear);
	}

	[Fact]
	public void BotBuildsABurnoutAloneAndShiftsUpToItsTopGear() {
		DragRaceController race = DragRaceScene.Build();
		Engine.Run(2);
		Assert.True(race.enemy.bspeed > 30);
		Engine.Run(25);
		Assert.Equal(3, race.enemy.currgear);
	}

	[Fact]
	public void WheelPickFindsTheWheelsUnderAGroupObject() {
		DragCar car = DragRaceScene.Build().car;
		Transform[] picked = { car.chassis, car.fl, car.fr, car.rl, car.rr };
		Assert.Equal(new[] { "carBody", "FrontL", "FrontR", "BackL", "BackR" }, picked.Select(t => t.name));
	}
}
