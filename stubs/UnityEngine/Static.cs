// Stand-in for Unity's static services: Time, Input, Screen, PlayerPrefs, Application, Event and
// GUI, with only the members that the scripts in src/ and the host call. Engine sets the time, the
// mouse and the GUI event each frame; the host sets the screen's size and PlayerPrefs' file. GUI
// draws nothing: it keeps its color, which holds the fade's alpha.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; } = 0.02f;
	}

	public static class Input
	{
		internal static bool button, down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton (int index) { return index == 0 && button; }
		public static bool GetMouseButtonDown (int index) { return index == 0 && down; }
		public static bool GetMouseButtonUp (int index) { return index == 0 && up; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
	}

	/// <summary>Ints, floats and strings in a plain key=value file, written on each change.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();
		static string path;

		/// <summary>Keeps the values in this file and reads what it holds; null keeps them in memory only.</summary>
		public static void UseFile (string file)
		{
			path = file;
			values.Clear ();
			if (file == null || !File.Exists (file)) return;
			foreach (string line in File.ReadAllLines (file))
			{
				int eq = line.IndexOf ('=');
				if (eq > 0) values[line.Substring (0, eq)] = line.Substring (eq + 1);
			}
		}

		static void Set (string key, string value)
		{
			if (values.TryGetValue (key, out string old) && old == value) return;
			values[key] = value;
			if (path == null) return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> kv in values) lines.Add (kv.Key + "=" + kv.Value);
			File.WriteAllLines (path, lines);
		}

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString ("R", CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set (key, value); }

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out string v) && int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
		}

		public static float GetFloat (string key)
		{
			return values.TryGetValue (key, out string v) && float.TryParse (v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
		}

		public static string GetString (string key) { return values.TryGetValue (key, out string v) ? v : ""; }
	}

	public static class Application
	{
		/// <summary>The level is built again through Engine.LevelBuilder at the end of this frame.</summary>
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		public static void Quit () { Engine.quitRequested = true; }
		public static void OpenURL (string url) { Console.WriteLine ("Opening " + url); }
	}

	public enum EventType { Layout, Repaint }

	/// <summary>The GUI event that OnGUI runs for; Engine sends a layout and a repaint each frame.</summary>
	public class Event
	{
		public static readonly Event current = new Event ();
		public EventType type { get; internal set; }
	}

	public static class GUI
	{
		public static Color color = new Color (1, 1, 1, 1);
		public static int depth;
		public static void DrawTexture (Rect position, Texture2D image) { }
	}
}
