// The start: does the engine's part for the drag race scene on the Unity stand-in in stubs/. It makes
// the objects that the scene would hold, then runs frames and reads the player's actions from
// standard input, one a line, printing the race after each.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class DragRaceScene {

	/// <summary>The player's car, a bot beside it and the race UI, as the scene holds them.</summary>
	public static DragRaceController Build() {
		DragRaceController race = new GameObject("DragRace").AddComponent<DragRaceController>();
		race.car = Car("Player", 0, false);
		race.enemy = Car("Bot", 4, true);
		race.ibre = Make<Image>("ibre");
		// The zone holds the needle while the throttle is held full.
		race.serit = Make<Image>("serit");
		race.serit.transform.localEulerAngles = new Vector3(0, 0, 80);
		race.serit.fillAmount = .3f;
		race.speedometer = Make<Image>("speedometer");
		race.bthrottle = Make<Button>("bthrottle");
		race.scar = Make<Slider>("scar");
		race.senemy = Make<Slider>("senemy");
		race.niceshift = PopUp("niceshift");
		race.greatshift = PopUp("greatshift");
		race.roadlenght = 400;
		return race;
	}

	static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static Transform Child(string name, Transform parent, float x = 0, float z = 0) {
		Transform t = new GameObject(name).transform;
		t.parent = parent;
		t.localPosition = new Vector3(x, 0, z);
		return t;
	}

	static AutoDisable PopUp(string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		AutoDisable a = g.AddComponent<AutoDisable>();
		a.sure = 1;
		return a;
	}

	// The wheels sit under a group object; the editor menu "Otomatik Tekervs seç" finds them.
	static DragCar Car(string name, float z, bool bot) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(0, 0, z);
		g.AddComponent<AudioSource>();
		Child("carBody", g.transform);
		Transform wheels = Child("Wheels", g.transform);
		Child("FrontL", wheels, 1.5f, .8f);
		Child("FrontR", wheels, 1.5f, -.8f);
		Child("smoke", Child("BackL", wheels, -1.5f, .8f)).gameObject.AddComponent<ParticleSystem>();
		Child("smoke", Child("BackR", wheels, -1.5f, -.8f)).gameObject.AddComponent<ParticleSystem>();
		DragCar car = g.AddComponent<DragCar>();
		car.botmu = bot;
		car.torque = 15;
		car.maxspeed = 240;
		car.gearcount = 4;
		Engine.Menu(car, "Otomatik Tekervs seç");
		return car;
	}

	static void Main() {
		// The engine's log stays out of the race's lines.
		Console.SetError(TextWriter.Null);
		DragRaceController race = Build();
		Engine.Frame(1 / 60f);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string action = words.Length > 0 ? words[0] : "";
			if (action == "throttledown") race.throttledown();
			else if (action == "throttleup") race.throttleup();
			else if (action == "upgear") race.upgear();
			else if (action == "downgear") race.downgear();
			else if (action == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) Engine.Run(s);
			else {
				Console.WriteLine("accepted: throttledown, throttleup, upgear, downgear, wait S");
				continue;
			}
			string popup = race.greatshift.gameObject.activeSelf ? "greatshift" : race.niceshift.gameObject.activeSelf ? "niceshift" : "-";
			Console.WriteLine(FormattableString.Invariant(
				$"t={Time.time:0.00} running={DragCar.running} gear={race.car.currgear + 1} speed={race.car.carspeed:0.0} burnout={race.car.burnout:0.00} popup={popup} bot: gear={race.enemy.currgear + 1} speed={race.enemy.carspeed:0.0} sliders: {race.scar.value:0.000} {race.senemy.value:0.000}"));
		}
	}
}
