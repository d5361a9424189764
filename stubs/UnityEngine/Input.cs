// A plain stand-in for the Unity engine: input, time, screen, application, log and IMGUI.
// The host feeds the pointer and the buttons; a press or release shows in the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition;
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3], pressed = new bool[3], released = new bool[3];
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static void Press(int button) { pressed[button] = true; }
		public static void Release(int button) { released[button] = true; }
		internal static void NextFrame() {
			for (int b = 0; b < 3; b++) {
				down[b] = pressed[b];
				up[b] = released[b];
				held[b] = (held[b] || down[b]) && !up[b];
				pressed[b] = released[b] = false;
			}
		}
	}

	public static class Time {
		public static readonly float deltaTime = 1 / 60f;
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class Application {
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/');
		public static void LoadLevel(string name) { Engine.next = name; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class GUIStyleState {
		public Color textColor = Color.black;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	// Records what is drawn each frame; a button is clicked by a left release inside its rect.
	public static class GUI {
		public static Color backgroundColor = Color.white;
		public static readonly List<(string text, Rect rect, Color color)> drawn = new List<(string, Rect, Color)>();
		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add((text, position, style.normal.textColor)); }
		public static bool Button(Rect position, string text, GUIStyle style) {
			Label(position, text, style);
			return Input.GetMouseButtonUp(0) && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}
}
