// Stand-in for the Unity engine's static services (Screen, Mathf, Input, Time, PlayerPrefs,
// Application, Debug) and its immediate-mode GUI: only the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Screen {
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class Mathf {
		// Halves go to the even number, as in Unity.
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	public static class Input {
		// Down in this frame: the host presses a key for one frame.
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.heldKeys.Contains(key);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Application {
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.pendingScene = name;
		}

		// There is no browser here: the address goes to the console.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.Quitted = true;
		}
	}

	public static class Debug {
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Records what each frame draws; a button answers the host's tap once.
	public static class GUI {
		public static GUISkin skin = new GUISkin();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Engine.Drawn.Add(new Drawing("image", image ? image.name : null, position));
		}

		public static void Label(Rect position, string text)
		{
			Engine.Drawn.Add(new Drawing("label", text, position));
		}

		public static bool Button(Rect position, Texture2D image, GUIStyle style)
		{
			Engine.Drawn.Add(new Drawing("button", image ? image.name : null, position));
			if (Engine.tap is (float x, float y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height)
			{
				Engine.tap = null;
				return true;
			}
			return false;
		}
	}
}
