// Stand-in for Unity's Standard Assets (CrossPlatformInputManager): the host presses and releases
// buttons and keys between frames.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {

	public static class CrossPlatformInputManager {
		// Each held button or key, with the frame in which it went down.
		internal static Dictionary<string, int> held = new Dictionary<string, int>();

		public static bool GetButtonDown(string name) => held.TryGetValue(name, out int f) && f == Engine.frame;
		public static bool GetKey(KeyCode key) => held.ContainsKey(key.ToString());

		/// <summary>A button name or a KeyCode; it goes down in the next frame.</summary>
		public static void Press(object buttonOrKey) => held.TryAdd(buttonOrKey.ToString(), Engine.frame + 1);
		public static void Release(object buttonOrKey) => held.Remove(buttonOrKey.ToString());
	}
}
