// Stand-in for Unity (the engine cannot run here): the host's part. It keeps the scene, sends the
// scripts their messages as Unity does, runs coroutines, level loads and trigger checks, and offers
// the calls a host (a test, the example) needs: Frame, Run, Reset, levels and Menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine {

	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static int pendingLevel = -1, frame;
		static double time, fixedTime;

		/// <summary>The stand-in's scene list: what makes the objects of each level index.</summary>
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();

		/// <summary>Destroys every object and clears the time, the levels, the input and PlayerPrefs.</summary>
		public static void Reset() {
			foreach (GameObject g in objects.ToArray()) Destroy(g);
			routines.Clear();
			touching.Clear();
			levels.Clear();
			CrossPlatformInputManager.held.Clear();
			PlayerPrefs.DeleteAll();
			pendingLevel = -1;
			frame = 0;
			time = fixedTime = Time.time = 0;
		}

		/// <summary>Runs frames of the given step for the given seconds of game time.</summary>
		public static void Run(float seconds, float step = 1 / 60f) {
			for (double end = time + seconds; time + step / 2 < end;) Frame(step);
		}

		/// <summary>One frame: a pending level load, Start where due, the fixed steps with their
		/// trigger checks, Update, then the coroutines that are due.</summary>
		public static void Frame(float step) {
			frame++;
			time += step;
			Time.time = (float)time;
			if (pendingLevel >= 0) Load();
			foreach (MonoBehaviour m in Behaviours().Where(m => !m.started)) {
				m.started = true;
				Call(m, "Start");
			}
			Time.deltaTime = Time.fixedDeltaTime;
			while (fixedTime + Time.fixedDeltaTime <= time) {
				fixedTime += Time.fixedDeltaTime;
				foreach (MonoBehaviour m in Behaviours().Where(m => m.started)) Call(m, "FixedUpdate");
				Triggers();
			}
			Time.deltaTime = step;
			foreach (MonoBehaviour m in Behaviours().Where(m => m.started)) Call(m, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && r.at <= time && routines.Contains(r)) Resume(r);
		}

		/// <summary>Calls the method that carries the editor menu item, as the editor's menu does.</summary>
		public static void Menu(MonoBehaviour target, string item) =>
			target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.First(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == item).Invoke(target, null);

		// Active behaviours, each checked when it is reached, since a message may change the scene.
		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
				.Where(m => !m.destroyed && m.gameObject.activeInHierarchy);

		static void Call(MonoBehaviour m, string message, params object[] args) =>
			m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);

		static void Send(GameObject g, string message, object arg) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray()) Call(m, message, arg);
		}

		internal static void Wake(MonoBehaviour m) {
			if (!m.awoken) {
				m.awoken = true;
				Call(m, "Awake");
			}
			Call(m, "OnEnable");
		}

		// Enabling sends OnEnable, disabling sends OnDisable and stops the object's coroutines.
		internal static void Activate(Transform t, bool on) {
			foreach (MonoBehaviour m in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) {
				if (on) Wake(m);
				else {
					Call(m, "OnDisable");
					routines.RemoveAll(r => r.owner == m);
				}
			}
			foreach (Transform c in t.children.ToArray())
				if (c.gameObject.activeSelf) Activate(c, on);
		}

		// Runs a coroutine to its next yield; WaitForSeconds holds it that long, anything else a frame.
		internal static void Resume(Routine r) {
			routines.Remove(r);
			if (!r.body.MoveNext()) return;
			r.frame = frame;
			r.at = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			if (!r.owner.destroyed && r.owner.gameObject.activeInHierarchy) routines.Add(r);
		}

		internal static void Destroy(Object o) {
			o.destroyed = true;
			if (!(o is GameObject g)) return;
			objects.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
			foreach (Component c in g.components) c.destroyed = true;
			routines.RemoveAll(r => r.owner.destroyed);
			foreach (Transform c in g.transform.children.ToArray()) Destroy(c.gameObject);
		}

		// Public fields are copied, arrays and lists as new ones.
		internal static GameObject Copy(GameObject source, Transform parent) {
			GameObject copy = new GameObject(source.name) { layer = source.layer, tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.parent = parent;
			foreach (Component c in source.components) {
				Component n = c is Transform ? copy.transform : (Component)Activator.CreateInstance(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					object v = f.GetValue(c);
					f.SetValue(n, v is Array a ? a.Clone() : v is IList l ? Activator.CreateInstance(f.FieldType, l) : v);
				}
				if (n is Transform) continue;
				n.gameObject = copy;
				copy.components.Add(n);
				if (n is MonoBehaviour m && copy.activeInHierarchy) Wake(m);
			}
			foreach (Transform t in source.transform.children) Copy(t.gameObject, copy.transform);
			return copy;
		}

		// Every object not kept by DontDestroyOnLoad goes, the level's objects are made, and every
		// object hears OnLevelWasLoaded.
		static void Load() {
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent is null && !g.kept) Destroy(g);
			if (levels.TryGetValue(level, out Action make)) make();
			foreach (MonoBehaviour m in Behaviours()) Call(m, "OnLevelWasLoaded", level);
		}

		// Colliders are boxes, position ± lossy scale / 2; a pair that starts or stops overlapping
		// tells both objects.
		static void Triggers() {
			Collider[] cs = Object.FindObjectsOfType<Collider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
					if (Overlap(cs[i].transform, cs[j].transform)) now.Add((cs[i], cs[j]));
			foreach ((Collider a, Collider b) in now.Except(touching)) {
				Send(a.gameObject, "OnTriggerEnter", b);
				Send(b.gameObject, "OnTriggerEnter", a);
			}
			foreach ((Collider a, Collider b) in touching.Except(now)) {
				Send(a.gameObject, "OnTriggerExit", b);
				Send(b.gameObject, "OnTriggerExit", a);
			}
			touching = now;
		}

		static bool Overlap(Transform a, Transform b) {
			System.Numerics.Vector3 d = System.Numerics.Vector3.Abs((a.position - b.position).n), s = (a.lossyScale + b.lossyScale).n / 2;
			return d.X < s.X && d.Y < s.Y && d.Z < s.Z;
		}
	}
}
