// The host: does the engine's part for the game's scripts on the stand-in of stubs/UnityEngine. It
// loads level 0, then takes one command a line from standard input (see README) and shows the screen
// as text. With the argument "editor" it plays as in the editor: keyboard axes and free look.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

if (args.Contains("editor")) BallController.isAndroidMode = false;
Engine.builder = Level.Build;
Engine.Load(0);
string line;
while (!Application.quit && (line = Console.ReadLine()) != null) {
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (w.FirstOrDefault()) {
	case "quit": return;
	case "frames":
		for (int i = int.Parse(w[1]); i > 0 && !Application.quit; i--) {
			Engine.Frame(0.02f);
			for (int t = 0; t < Input.touches.Count; t++) {
				Touch touch = Input.touches[t];
				touch.position = new Vector2(touch.position.x + touch.deltaPosition.x, touch.position.y + touch.deltaPosition.y);
				Input.touches[t] = touch;
			}
		}
		break;
	case "screen":
		Screen.width = int.Parse(w[1]);
		Screen.height = int.Parse(w[2]);
		if (w.Length > 3) Screen.dpi = F(w[3]);
		break;
	case "click":
		Input.mousePosition = new Vector3(F(w[1]), Screen.height - F(w[2]), 0);
		Input.mouseButtonDown = true;
		break;
	case "key":
		Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
		break;
	case "axis":
		Input.axes[string.Join(" ", w[1..^1])] = F(w[^1]);
		break;
	case "touch": // screen coordinates as show prints them, origin top-left
		Input.touches.Add(new Touch {
			position = new Vector2(F(w[1]), Screen.height - F(w[2])),
			deltaPosition = w.Length > 4 ? new Vector2(F(w[3]), -F(w[4])) : Vector2.zero });
		break;
	case "release":
		Input.touches.Clear();
		break;
	case "tilt":
		Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3]));
		break;
	case "message":
		GameObject.Find(w[1]).SendMessage(w[2], w.Length > 3 ? string.Join(" ", w[3..]) : null);
		break;
	case "show":
		Show();
		break;
	case null: break;
	default:
		Console.WriteLine("unknown command: " + line);
		break;
	}
}

static float F(string number) => float.Parse(number, CultureInfo.InvariantCulture);

static void Show() {
	Console.WriteLine("level " + Application.loadedLevel);
	foreach (var control in GUI.drawn) Console.WriteLine($"{control.kind} \"{control.text}\" {control.rect}");
	foreach (GameObject o in Engine.objects) {
		string text = $"object {o.name} position {o.transform.position} rotation {o.transform.rotation}";
		if (o.rigidbody != null) text += " velocity " + o.rigidbody.velocity;
		if (o.renderer != null) text += " color " + o.renderer.material.color;
		Console.WriteLine(text);
	}
	Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.ints.Select(p => p.Key + "=" + p.Value)));
	Console.WriteLine($"menu gameMode={Menu.gameMode} menuMode={Menu.menuMode} userjoy={Menu.userjoy} userlang={Menu.userlang} userID={Menu.userID} username={Menu.username} userlevel={Menu.userlevel} userlife={Menu.userlife}");
}
