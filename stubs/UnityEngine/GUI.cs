// Stand-in for the engine: the immediate-mode GUI. Each OnGUI pass keeps a list of what it drew;
// the host may hand in one click per pass.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyle {
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle(), textField = new GUIStyle();
	}

	public static class GUI {
		public static Color color = new Color(1, 1, 1, 1);

		// For the host: what the last pass drew (kind, text, rect, value, and the texture) and the
		// click for the next pass, in pixels from the top-left.
		public static List<(string kind, string text, Rect rect, float value, Texture image)> drawn = new List<(string, string, Rect, float, Texture)>();
		public static (float x, float y)? click;
		static List<(string, string, Rect, float, Texture)> drawing = new List<(string, string, Rect, float, Texture)>();

		// A texture's value is the colour's alpha it was drawn with.
		public static void DrawTexture(Rect position, Texture image) => drawing.Add(("texture", image?.name, position, color.a, image));
		public static void Label(Rect position, string text) => drawing.Add(("label", text, position, 0, null));
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);

		public static bool Button(Rect position, string text, GUIStyle style) {
			bool pressed = Take(position);
			drawing.Add(("button", text, position, pressed ? 1 : 0, null));
			return pressed;
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) {
			value ^= Take(position);
			drawing.Add(("toggle", text, position, value ? 1 : 0, null));
			return value;
		}

		// A click takes the value at its x.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			float x = click?.x ?? 0;
			if (Take(position)) {
				value = leftValue + Mathf.Clamp01((x - position.x) / position.width) * (rightValue - leftValue);
			}
			drawing.Add(("slider", null, position, value, null));
			return value;
		}

		// The first control that holds the click takes it.
		static bool Take(Rect position) {
			if (click is (float x, float y) && position.Holds(x, y)) {
				click = null;
				return true;
			}
			return false;
		}

		internal static void BeginPass() => drawing = new List<(string, string, Rect, float, Texture)>();

		internal static void EndPass() {
			drawn = drawing;
			click = null;
		}
	}
}
