// The player's side of the host: a portrait screen of 480 x 800, frames of 0.02 s, and the
// commands that press, swipe, wait, type, slide and look at the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static class Player
	{
		public const float Frame = 0.02f;
		static readonly Vector3 centre = new Vector3 (240, 400, 0);
		static Vector3 mouse = centre;

		/// <summary>Starts the game: PlayerPrefs in that file (null: memory only), level 0 built.</summary>
		public static void Start (string prefsFile)
		{
			Screen.width = 480;
			Screen.height = 800;
			PlayerPrefs.UseFile (prefsFile);
			Engine.LevelBuilder = Level.Build;
			Engine.LoadLevel (0);
		}

		public static GameObject Find (string name) { return Engine.Objects.FirstOrDefault (o => o.name == name); }

		static void Step (bool held, Vector3 at)
		{
			mouse = at;
			Engine.Step (Frame, held, at);
		}

		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Frame); i > 0 && !Engine.QuitRequested; i--)
				Step (false, mouse);
		}

		/// <summary>Presses and releases on the object; NGUI's click reaches it only when it is active
		/// in the hierarchy.</summary>
		public static bool Click (string name)
		{
			GameObject go = Find (name);
			bool hit = go != null && go.activeInHierarchy;
			if (!hit) Console.WriteLine ("Nothing was hit at " + name);
			Step (true, centre);
			UIEventListener listener = hit ? go.GetComponent<UIEventListener> () : null;
			if (listener != null && listener.onClick != null) listener.onClick (go);
			Step (false, centre);
			return hit;
		}

		/// <summary>Presses at the first point, drags through the others over several frames and
		/// releases at the last; pixels, y up.</summary>
		public static void Swipe (params Vector2[] points)
		{
			Step (true, points[0]);
			for (int i = 1; i < points.Length; i++)
				for (int f = 1; f <= 5; f++)
					Step (true, points[i - 1] + (points[i] - points[i - 1]) * (f / 5f));
			Step (false, points[points.Length - 1]);
		}

		/// <summary>Puts the text into the name field, as NGUI's input field would.</summary>
		public static void Type (string text)
		{
			Find ("yourName").GetComponent<UILabel> ().text = text;
			Step (false, mouse);
		}

		public static void Slide (string slider, float value)
		{
			Find (slider + "Slider").GetComponent<UISlider> ().value = value;
			Step (false, mouse);
		}

		/// <summary>One line per object active in the hierarchy, clones counted on one line, then the fade.</summary>
		public static List<string> Show ()
		{
			List<string> lines = new List<string> ();
			Dictionary<string, int> clones = new Dictionary<string, int> ();
			foreach (GameObject go in Engine.Objects.Where (o => o.activeInHierarchy))
			{
				if (go.name.EndsWith ("(Clone)"))
				{
					clones[go.name] = clones.GetValueOrDefault (go.name) + 1;
					continue;
				}
				string line = go.name;
				UIWidget widget = go.GetComponent<UIWidget> ();
				if (widget is UILabel label) line += " \"" + label.text + "\"";
				else if (widget != null) line += " alpha " + Number (widget.alpha);
				TextMesh mesh = go.GetComponent<TextMesh> ();
				if (mesh != null) line += " \"" + mesh.text + "\"";
				Animator animator = go.GetComponent<Animator> ();
				if (animator != null) line += " animation " + (animator.lastTrigger ?? "-");
				AudioSource sound = go.GetComponent<AudioSource> ();
				if (sound != null)
					line += (sound.isPlaying ? " playing" : " stopped") + " volume " + Number (sound.volume) + (sound.mute ? " muted" : "");
				Collider box = go.GetComponent<Collider> ();
				if (go.GetComponent<Rigidbody> () != null || box != null && !box.isTrigger)
					line += " at " + go.transform.position;
				lines.Add (line);
			}
			foreach (KeyValuePair<string, int> c in clones) lines.Add (c.Key + " x " + c.Value);
			lines.Add ("fade " + Number (GUI.color.a));
			return lines;
		}

		static string Number (float f) { return f.ToString ("0.00", CultureInfo.InvariantCulture); }
	}
}
