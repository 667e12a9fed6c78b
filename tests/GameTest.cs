using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the game as the host does, with PlayerPrefs in memory, and plays it
/// through the host's clicks, swipes and waits.</summary>
public abstract class GameTest : IDisposable
{
	// How far a swipe's x travel moves the aim, as FreeKscript reckons it.
	const float AimPerPixel = 1.3f * 278 / (25 * 480f);
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter ();
	float lastDistance = 27.5f;

	protected GameTest ()
	{
		Console.SetOut (output);
		// Statics that only a new process would clear.
		FlickSoccerController.Goal = FlickSoccerController.Miss = false;
		FlickSoccerController.targetString = null;
		FreeKscript._gKAnimX = FreeKscript._gKAnimY = 0;
		FreeKscript._kickFree = false;
		soundManager.kickSoundAct = false;
		Launch (null);
	}

	public void Dispose () { Console.SetOut (console); }

	protected void Launch (string prefsFile)
	{
		Player.Start (prefsFile);
		Player.Wait (Player.Frame);
		lastDistance = 27.5f;
	}

	protected static GameObject Find (string name) { return Player.Find (name); }
	protected static bool Shown (string name) { return Find (name).activeInHierarchy; }
	protected static string Animation (string name) { return Find (name).GetComponent<Animator> ().lastTrigger; }
	protected static AudioSource Sound (string name) { return Find (name).GetComponent<AudioSource> (); }

	protected static string Text (string name)
	{
		UILabel label = Find (name).GetComponent<UILabel> ();
		return label != null ? label.text : Find (name).GetComponent<TextMesh> ().text;
	}

	/// <summary>Picks a mode and waits for the countdown to end.</summary>
	protected static void Play (string button)
	{
		Player.Click (button);
		Player.Wait (3.6f);
	}

	/// <summary>Swipes straight up so that the ball passes x at depth z with this power (40 to 110).</summary>
	protected void Swipe (float x, float power, float z = 45)
	{
		Vector3 spot = Find ("ball").transform.position;
		float aim = spot.x + (x - spot.x) * (45 - spot.z) / (z - spot.z);
		float range = Mathf.Sqrt (spot.x * spot.x + (45 - spot.z) * (45 - spot.z));
		float dx = aim * (45 - spot.z) / range * 25 / lastDistance / AimPerPixel;
		lastDistance = Vector3.Distance (new Vector3 (aim, 0, 45), spot);
		Player.Swipe (new Vector2 (240, 100), new Vector2 (240 + dx, 100 + (power - 40) * 8));
	}

	/// <summary>Shoots and waits until the ball stands at its next spot.</summary>
	protected void Shoot (float x, float power, float z = 45)
	{
		Swipe (x, power, z);
		Player.Wait (3.8f);
	}
}
