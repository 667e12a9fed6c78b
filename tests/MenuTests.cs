/*
 * Checks the main menu and its side screens by clicking, typing and dragging sliders through the
 * host, then reads the results back from shown objects, label texts, audio sources, the GUI color,
 * PlayerPrefs and the captured console output. Each test starts from the menu that GameTest's
 * constructor launched with PlayerPrefs in memory only. The settings test relaunches on a
 * temporary file, so a second Launch reads the stored values back from disk.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

// The main menu, the settings, the score board, quit, more games and rate.
public class MenuTests : GameTest
{
	[Fact]
	public void StartShowsTheMenuWithBestsNameMusicBannerFadeAndFlashes ()
	{
		// The five bests read 0 because the constructor launches with empty in-memory PlayerPrefs.
		Assert.True (Shown ("menuContainer"));
		foreach (string best in new[] { "UILabeltimeAttackHighScore", "UILabelArcadeHighScore", "UILabeloneHighScore", "UILabelTargetHighScore", "UILabelWallHighScore" })
			Assert.Equal ("0", Text (best));
		Assert.Equal ("name", Text ("playerName"));
		Assert.True (Sound ("menuSound").isPlaying);
		// The banner can only be seen in the console text, which the base class captures in
		// output.
		Assert.Contains ("Ad: banner", output.ToString ());
		// The fade is checked by timing: one frame after launch the GUI alpha is still above 0.95,
		// and 1.5 seconds later it is 0.
		Assert.True (GUI.color.a > 0.95f);
		Player.Wait (1.5f);
		Assert.Equal (0, GUI.color.a);
		// Object.Instantiate appends (Clone) to the name, so a line of Player.Show naming
		// foto(Clone) shows that a copy of foto was made.
		Assert.Contains (Player.Show (), line => line.StartsWith ("foto(Clone) x "));
	}

	[Fact]
	public void SettingsStoreTheNameAndVolumes ()
	{
		// GetTempFileName creates an empty file, so the volumes below are the ones the game starts
		// with, and every later change is written to that file.
		string prefs = Path.GetTempFileName ();
		Launch (prefs);
		Assert.Equal (0.2f, Sound ("menuSound").volume);
		Assert.Equal (0.5f, Sound ("goalSound").volume);
		Player.Click ("settings");
		Assert.False (Shown ("menuContainer"));
		// The settings container counts as open at alpha 1 and closed at alpha 0.
		Assert.Equal (1, Find ("settingsContainer").GetComponent<UIWidget> ().alpha);
		Player.Type ("Ayla");
		Player.Slide ("music", 0.7f);
		Player.Slide ("fx", 0.3f);
		Player.Click ("settingsBack");
		Assert.True (Shown ("menuContainer"));
		Assert.Equal (0, Find ("settingsContainer").GetComponent<UIWidget> ().alpha);
		Assert.Equal ("Ayla", Text ("playerName"));
		// crowdSound follows the music slider and kickSound the effects slider, so each slider
		// sets a group of sources and not only the one named after it.
		Assert.Equal (0.7f, Sound ("crowdSound").volume);
		Assert.Equal (0.3f, Sound ("kickSound").volume);

		// Relaunching reloads PlayerPrefs from the file, so these values come from disk and not
		// from objects left in memory.
		Launch (prefs);
		Assert.Equal ("Ayla", Text ("playerName"));
		Assert.Equal (0.7f, Find ("musicSlider").GetComponent<UISlider> ().value);
		Assert.Equal (0.3f, Sound ("missSound").volume);
	}

	[Fact]
	public void SliderFunctionsSaveNothingOutsideTheSlidersChange ()
	{
		// GetFloat gives 0 for an absent key, so these asserts need the keys to still hold the
		// starting volumes after the two direct calls.
		soundManager manager = Find ("soundManager").GetComponent<soundManager> ();
		manager.musicVolumeFunc ();
		manager.fxVolumeFunc ();
		Assert.Equal (0.2f, PlayerPrefs.GetFloat ("musicP"));
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("fxP"));
	}

	[Fact]
	public void ScoreBoardShowsTheFiveBests ()
	{
		string[] keys = { "timeAttackScoreT", "ArcadeScoreT", "oneScoreT", "targetScoreT", "wallScoreT" };
		string[] labels = { "UILabelScoretimeAttackHighScore", "UILabelScoreArcadeHighScore", "UILabelScoreOneHighScore", "UILabelScoreTargetHighScore", "UILabelScoreWallHighScore" };
		// The keys pair with the labels by index, and each key gets 10 x (index + 1), so the board
		// should show 10, 20, 30, 40 and 50. The values are written after launch, so the board
		// shows them only if it reads PlayerPrefs when it opens.
		for (int i = 0; i < keys.Length; i++) PlayerPrefs.SetInt (keys[i], 10 * (i + 1));
		Player.Click ("btnScore");
		Assert.False (Shown ("menuContainer"));
		for (int i = 0; i < keys.Length; i++) Assert.Equal ("" + 10 * (i + 1), Text (labels[i]));
		Player.Click ("btnScoreBack");
		Assert.True (Shown ("menuContainer"));
		Assert.False (Shown ("scoreBoard"));
	}

	[Fact]
	public void QuitEndsAndMoreAndRateOpenTheStore ()
	{
		Player.Click ("btnMore");
		Player.Click ("btnRate");
		// Both links are checked only by their prefix, since Application.OpenURL just prints
		// Opening and the address.
		Assert.Contains ("Opening https://play.google.com/store/apps/developer?id=", output.ToString ());
		Assert.Contains ("Opening https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.False (Engine.QuitRequested);
		Player.Click ("btnQuit");
		Assert.True (Engine.QuitRequested);
	}
}
