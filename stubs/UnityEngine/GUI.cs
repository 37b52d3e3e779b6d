// Stand-in for the Unity engine's immediate-mode GUI and screen elements (GUI, GUIStyle, Texture,
// Texture2D, GUITexture, GUIText), written from what src/ calls. GUI calls record what they draw
// for the host to print; a button or slider answers this frame's click. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyle {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { }
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public static class GUI {
		/// <summary>One thing drawn: its kind, place, text or texture name, and a slider's value.</summary>
		public class Drawn {
			public string kind, text;
			public Rect rect;
			public float value;
			public override string ToString() { return kind == "slider" ? "slider: " + value : kind + ": " + text; }
		}

		static void Record(string kind, Rect rect, string text, float value = 0) {
			Engine.drawn.Add(new Drawn { kind = kind, rect = rect, text = text ?? "", value = value });
		}
		static bool Clicked(Rect rect) { return Engine.click.HasValue && rect.Contains(Engine.click.Value); }
		static string NameOf(Texture t) { return t ? t.name : "(no texture)"; }

		public static void Box(Rect rect, string text) { Record("box", rect, text); }
		public static void Box(Rect rect, string text, GUIStyle style) { Record("box", rect, text); }
		public static void Label(Rect rect, string text, GUIStyle style) { Record("label", rect, text); }
		public static void DrawTexture(Rect rect, Texture image) { Record("texture", rect, NameOf(image)); }
		public static bool Button(Rect rect, string text, GUIStyle style) { Record("button", rect, text); return Clicked(rect); }
		public static bool Button(Rect rect, Texture image, GUIStyle style) { Record("button", rect, NameOf(image)); return Clicked(rect); }
		/// <summary>A click inside the rect sets the value from where it lies along the width.</summary>
		public static float HorizontalSlider(Rect rect, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) {
			if (Clicked(rect)) value = leftValue + (Engine.click.Value.x - rect.x) / rect.width * (rightValue - leftValue);
			Record("slider", rect, "", value);
			return value;
		}
	}
}
