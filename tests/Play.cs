// Test helper: each test starts a fresh run on the layout that example/ builds, and plays it through
// the stand-in's Engine.Frame, clicking and touching where the game draws its controls.
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static Menu menu => GameObject.Find("Menu").GetComponent<Menu>();
	public static Transform Find(string name) => GameObject.Find(name).transform;

	// The game's statics as at start-up, then level 0 loads as Unity loads it and Menu.Awake moves
	// on to the saved level.
	public static void Begin(int level = 0, int joytype = 0) {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("joytype", joytype);
		Menu.gameMode = false;
		Menu.menuMode = "main";
		BallController.x = 180;
		BallController.y = 0;
		BallController.isAndroidMode = true;
		Time.timeScale = 1;
		Input.touches.Clear();
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		Screen.width = 800;
		Screen.height = 480;
		Application.quit = false;
		Engine.builder = Level.Build;
		Engine.Load(0);
		Frames(2);
	}

	public static void Frames(int count) {
		for (int i = 0; i < count; i++) Engine.Frame(0.02f);
	}

	public static bool Drawn(string text) => GUI.drawn.Any(c => c.text == text);

	public static Rect RectOf(string text) => GUI.drawn.First(c => c.text == text).rect;

	// Clicks the centre of the control drawn with this text in the last frame.
	public static void Click(string text) {
		Vector2 centre = RectOf(text).center;
		Input.mousePosition = new Vector3(centre.x, Screen.height - centre.y, 0);
		Input.mouseButtonDown = true;
		Frames(1);
	}

	// A held touch at screen coordinates with the origin top-left, as GUI rects have them.
	public static void Touch(float x, float y, float dx = 0, float dy = 0) {
		Input.touches.Add(new UnityEngine.Touch { position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(dx, -dy) });
	}

	// Starts play at level 0 with the given control scheme.
	public static void Resume(int joytype = 0) {
		Begin(0, joytype);
		Click("Resume Game");
	}

	public static void Toward(Vector3 expected, Vector3 actual) {
		Vector3 direction = actual.normalized;
		Assert.Equal(expected.x, direction.x, 2);
		Assert.Equal(expected.y, direction.y, 2);
		Assert.Equal(expected.z, direction.z, 2);
	}
}
