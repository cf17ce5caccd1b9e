using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, with no time, input or PlayerPrefs.</summary>
public abstract class SceneTest {
	protected SceneTest() {
		Engine.Reset();
		DragCar.running = false;
	}

	protected static T Make<T>(string name = "object") where T : Component, new() => new GameObject(name).AddComponent<T>();

	// HObject is abstract: the game hands in its vehicle class, as this bare one does.
	protected class Vehicle : HObject { }
}
