// A stand-in for the Unity engine: the services the game reads (screen, time, input, saved settings,
// levels), held in plain static fields that the host sets where the engine would feed them.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Screen {
		public static int width = 800;
		public static int height = 480;
		public static float dpi = 160;
	}

	public static class Time {
		// The frame's length × timeScale, set by Engine.Frame.
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;
		// Pixels, origin bottom-left; a click lasts one frame, as keysDown does.
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		public static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application {
		public static int loadedLevel;
		// Set by Quit; the host's loop ends on it.
		public static bool quit;
		internal static int pendingLevel = -1;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { pendingLevel = index; }
		// There is no browser: the address goes to the console.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { quit = true; }
	}
}
