// Stand-in for Unity (the engine cannot run here): PlayerPrefs, settings, loading, the log, the plain
// physics components and the other components and attributes that the scripts name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	// Save writes the preferences to PlayerPrefs.txt in the working folder; the next run reads it back.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1] == "i" ? (object)int.Parse(p[2]) : p[2])
			: new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
		public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + (p.Value is int ? "\ti\t" : "\ts\t") + p.Value));
	}

	public static class QualitySettings {
		static int level;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => level = index;
	}

	// A load happens at the next frame; Engine.levels says what each index holds.
	public static class Application {
		public static bool isLoadingLevel => Engine.pendingLevel >= 0;
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	// Plain: torque adds torque × fixedDeltaTime to angularVelocity; the moves place the body at once.
	public class Rigidbody : Component {
		/// <summary>
		/// Neither velocity moves the body here, while Unity's physics integrates both at each
		/// fixed step.
		/// </summary>
		public Vector3 velocity, angularVelocity;
		public Vector3 position => transform.position;
		public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.fixedDeltaTime;
		public void MoveRotation(Quaternion rot) => transform.rotation = rot;
		public void MovePosition(Vector3 position) => transform.position = position;
	}

	public class Collider : Component { }

	public class Camera : Component { }

	public class AudioSource : Component {
		public bool loop;
		public float pitch = 1;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material : Object {
		public Color color;
	}

	public class Sprite : Object { }

	public class ContextMenu : Attribute {
		public string menuItem;
		public ContextMenu(string itemName) { menuItem = itemName; }
	}

	public class HideInInspector : Attribute { }

	public enum KeyCode { None, Q, E }
}

namespace UnityEngine.UI {

	public class Graphic : Component {
		public Color color;
	}

	public class Image : Graphic {
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
		public Transform rectTransform => transform;
	}

	public class Text : Graphic {
		public string text;
	}

	public class Slider : Component {
		float v;
		/// <summary>
		/// The range is fixed at 0 to 1 here; Unity clamps to the slider's minValue and maxValue,
		/// which default to those.
		/// </summary>
		public float value { get => v; set => v = Math.Clamp(value, 0, 1); }
	}

	public class Button : Component { }
}

namespace UnityEngine.EventSystems {

	public interface IEventSystemHandler { }

	public interface IPointerClickHandler : IEventSystemHandler {
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData { }
}
