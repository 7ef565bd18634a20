// A stand-in for the Unity engine's immediate-mode GUI: each control is recorded in drawn for the
// host to show, and a click in the frame goes to the first control whose rect holds it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public static class GUI {
		public static GUISkin skin;
		// What OnGUI drew in the last frame: the kind of control, its text and its rect.
		public static List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();
		static bool clickPending;

		internal static void Begin() {
			drawn.Clear();
			clickPending = Input.mouseButtonDown;
		}

		static Vector2 Mouse() => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

		static bool Clicked(Rect position) {
			if (!clickPending || !position.Contains(Mouse())) return false;
			clickPending = false;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(("label", text, position)); }
		public static void Box(Rect position, string text) { drawn.Add(("box", text, position)); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add(("texture", "", position)); }

		public static bool Button(Rect position, string text) {
			drawn.Add(("button", text, position));
			return Clicked(position);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			if (Clicked(position)) value = leftValue + (Mouse().x - position.x) / position.width * (rightValue - leftValue);
			drawn.Add(("slider", string.Format(CultureInfo.InvariantCulture, "{0} of {1}..{2}", value, leftValue, rightValue), position));
			return value;
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) {
			int rows = (texts.Length + xCount - 1) / xCount;
			float width = position.width / xCount, height = position.height / rows;
			for (int i = 0; i < texts.Length; i++) {
				Rect cell = new Rect(position.x + i % xCount * width, position.y + i / xCount * height, width, height);
				drawn.Add(("grid", texts[i], cell));
				if (Clicked(cell)) selected = i;
			}
			return selected;
		}
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin {
	}

	public class Texture {
	}
}
