// Stand-in for the Unity engine, which is not rebuilt here: time, screen, input, application, log, preferences and attributes.
// The host (the example, or a test) sets the input of the next frame; the engine clears it after that frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float time;
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static List<string> buttons = new List<string>();
		public static List<KeyCode> keys = new List<KeyCode>();
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static float GetAxis (string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
		public static bool GetButtonDown (string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButton (string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetKeyUp (KeyCode key) { return keys.Contains(key); }

		internal static void Clear () {
			axes.Clear();
			buttons.Clear();
			keys.Clear();
			touches = new Touch[0];
		}
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform;

		// Carried out at the end of the frame, as Unity does.
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}

		public static void OpenURL (string url) {
			Engine.Say("open URL " + url);
		}

		public static void Quit () {
			Engine.Say("quit");
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	// Kept for the run only.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}
}
