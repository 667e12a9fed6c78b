// The start: builds level 0 and plays it from commands read one a line from standard input,
// until the input ends or the game quits. See the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static void Main ()
		{
			Player.Start ("PlayerPrefs.txt");
			Player.Wait (Player.Frame);
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null)
			{
				string[] words = line.Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) continue;
				string rest = words.Length > 1 ? words[1].Trim () : "";
				try
				{
					Run (words[0], rest);
				}
				catch (FormatException)
				{
					Console.WriteLine ("Bad numbers: " + line);
				}
			}
		}

		static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

		static void Run (string command, string rest)
		{
			switch (command)
			{
			case "click": Player.Click (rest); break;
			case "wait": Player.Wait (Number (rest)); break;
			case "type": Player.Type (rest); break;
			case "show": Player.Show ().ForEach (Console.WriteLine); break;
			case "slide":
				string[] slide = rest.Split (' ', StringSplitOptions.RemoveEmptyEntries);
				if (slide.Length == 2 && (slide[0] == "music" || slide[0] == "fx")) Player.Slide (slide[0], Number (slide[1]));
				else Console.WriteLine ("Usage: slide music|fx VALUE");
				break;
			case "swipe":
				float[] n = rest.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (Number).ToArray ();
				if (n.Length >= 4 && n.Length % 2 == 0)
					Player.Swipe (Enumerable.Range (0, n.Length / 2).Select (i => new Vector2 (n[2 * i], n[2 * i + 1])).ToArray ());
				else Console.WriteLine ("Usage: swipe X1 Y1 X2 Y2 [X3 Y3 ...]");
				break;
			default: Console.WriteLine ("Commands: click NAME, swipe X1 Y1 X2 Y2 ..., wait SECONDS, type TEXT, slide music|fx VALUE, show"); break;
			}
		}
	}
}
