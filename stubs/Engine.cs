// Stand-in for the UnityEngine player loop and its static services (Time, Input, Application,
// Debug, PlayerPrefs, Random). The host (example/) sets the input for a frame and calls
// Engine.Step; physics and rendering are not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static double time;
		internal static int frame;
		internal static List<GameObject> destroyed = new List<GameObject>();

		// Plays one frame: pending Starts, physics, Updates, coroutines, OnGUI, then the frame's
		// destroys. The frame's input is cleared after it.
		public static void Step(float deltaTime)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = Time.timeSinceLevelLoad = (float)time;
			if (Input.touchCount > 0)
				Input.mousePosition = Input.GetTouch(0).position;
			foreach (MonoBehaviour behaviour in Running())
				if (!behaviour.started)
				{
					behaviour.started = true;
					IEnumerator routine = behaviour.Call("Start") as IEnumerator;
					if (routine != null)
						behaviour.StartCoroutine(routine);
				}
			// Moves each active body in a straight line at its velocity; Unity's physics would
			// also apply gravity and resolve collisions, which here come only from the host's hit
			// command.
			foreach (GameObject body in GameObject.scene.ToArray())
				if (body.activeSelf && body.rigidbody != null)
					body.transform.position = body.transform.position + body.rigidbody.velocity * deltaTime;
			foreach (MonoBehaviour behaviour in Running())
				if (behaviour.started)
					behaviour.Call("Update");
			foreach (MonoBehaviour behaviour in Running())
				behaviour.ResumeCoroutines();
			GUI.shown.Clear();
			foreach (MonoBehaviour behaviour in Running())
				behaviour.Call("OnGUI");
			GameObject.scene.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			Input.touches = new Touch[0];
			Input.buttonsDown.Clear();
			Input.buttonsUp.Clear();
			Input.keysDown.Clear();
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.scene.ToArray())
				if (gameObject.activeSelf)
					foreach (Component component in gameObject.components.ToArray())
						if (component is MonoBehaviour && ((MonoBehaviour)component).enabled)
							running.Add((MonoBehaviour)component);
			return running;
		}

		// Empties the scene and the engine's state, as a new start of the player would.
		public static void Reset()
		{
			GameObject.scene.Clear();
			time = 0;
			Time.time = Time.timeSinceLevelLoad = 0;
			PlayerPrefs.prefs.Clear();
			Application.isEditor = false;
			Debug.last = null;
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		/// <summary>
		/// Fixed at Android unless set; Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isEditor;
		/// <summary>
		/// Only prints the name; Unity would load that scene.
		/// </summary>
		public static void LoadLevel(string name) { Console.WriteLine("LoadLevel " + name); }
	}

	public static class Debug
	{
		internal static string last;

		// Leaves out a message that repeats the one just before it, as the console's Collapse does.
		public static void Log(object message)
		{
			if (message.ToString() != last)
				Console.WriteLine(last = message.ToString());
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string GetString(string key) { object value; return prefs.TryGetValue(key, out value) ? (string)value : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static int GetInt(string key) { object value; return prefs.TryGetValue(key, out value) ? (int)value : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
