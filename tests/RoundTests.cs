/*
 * Plays rounds through to their scoring and ending rules: bonus and extra-time markers, targets,
 * the end of time attack and arcade, the stored bests, and the pause and finish menus. Most shots
 * use GameTest.Shoot, which swipes and then waits 3.8 seconds for the ball to stand again, so the
 * waits have to add up to the game's timers. Markers show at places or times that the tests cannot
 * choose, so two tests loop shot by shot until one shows, with an assert that limits the number of
 * tries.
 */
using System.IO;
using Host;
using UnityEngine;
using Xunit;

// Bonuses and targets, the end of a round and the bests, pause and restart.
public class RoundTests : GameTest
{
	/// <summary>
	/// Throws if the label does not hold a whole number.
	/// </summary>
	static int Score (string label) { return int.Parse (Text (label)); }

	[Fact]
	public void AGoalThroughAMarkerScoresItsBonusInPlaceOfTen ()
	{
		Play ("btnTimeAttack");
		Shoot (2, 85);
		Player.Wait (0.5f);
		Assert.Equal ("10", Text ("UILabeltimeAttackScore"));
		// The shot goes through whichever upper x90 marker shows, at x -3 for the left one and 3
		// for the right, at depth 44.6. The score of 910 is 10 + 900.
		Shoot (Shown ("bonusX90UpperLeft") ? -3 : 3, 98, 44.6f);
		Assert.Equal ("910", Text ("UILabeltimeAttackScore"));
	}

	[Fact]
	public void TheExtraTimeMarkerAddsFiveSeconds ()
	{
		Play ("btnTimeAttack");
		// The loop shoots goals until the extra-time marker shows, trying at most 60 shots. When
		// under 10 seconds are left it restarts the mode, so the clock cannot run out during the
		// search.
		for (int shot = 0; !Shown ("extraTime"); shot++)
		{
			Assert.True (shot < 60, "the extra-time marker never showed");
			if (Score ("UILabeltimeAttackTime") < 10)
			{
				Player.Click ("btnPause");
				Player.Click ("pauseRestart");
				Player.Wait (3.6f);
			}
			Shoot (2, 85);
			Player.Wait (0.5f);
		}
		int before = Score ("UILabeltimeAttackTime");
		Shoot (1.5f, 67, 44.6f);
		// The marker adds 5 seconds, but the clock runs on through the 3.8-second wait in Shoot,
		// so the net gain is about 1.2 and the label shows 1 or 2 more.
		Assert.InRange (Score ("UILabeltimeAttackTime"), before + 1, before + 2);
	}

	[Fact]
	public void HitTargetsScoreWithAGoalVanishAndComeBack ()
	{
		Play ("btnTarget");
		Swipe (-2, 85, 44.6f);
		// The net throws the ball back out through the target.
		GameObject ball = Find ("ball");
		// The loop waits frame by frame, up to 150 frames, until the ball has gone past depth 45.2
		// into the net. Then its velocity is set to 10 back toward the kicker.
		for (int frame = 0; frame < 150 && ball.transform.position.z < 45.2f; frame++) Player.Wait (Player.Frame);
		Assert.True (ball.transform.position.z >= 45.2f);
		ball.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, -10);
		Player.Wait (0.2f);
		Assert.Equal ("push", Animation ("target1"));
		Assert.True (Shown ("target1"));
		Player.Wait (2.2f);
		// After 2.2 seconds the target has counted 50 along with the goal, and target1 has gone.
		Assert.Equal ("50", Text ("UILabelTargetScore"));
		Assert.False (Shown ("target1"));
		Shoot (0, 92, 44.6f);
		Swipe (2, 85, 44.6f);
		Player.Wait (1.9f);
		// After a further shot at 0 and a swipe at 2, neither target1 nor target2 shows 1.9
		// seconds later. Two seconds after that, all three targets show again.
		Assert.False (Shown ("target1") || Shown ("target2"));
		Player.Wait (2);
		Assert.True (Shown ("target1") && Shown ("target2") && Shown ("target3"));
	}

	[Fact]
	public void InTargetModeAGoalWithNoTargetIsAMissAndATargetWithAMarkerACombo ()
	{
		Play ("btnTarget");
		// A goal at -1 with power 67 hits no target, so the miss text shows, no goal sound plays
		// and the score stays 0.
		Swipe (-1, 67);
		Player.Wait (2.2f);
		Assert.True (Shown ("MissText"));
		Assert.False (Sound ("goalSound").isPlaying);
		Player.Wait (2);
		Assert.Equal ("0", Text ("UILabelTargetScore"));
		for (int shot = 0; ; shot++)
		{
			// Each marker is paired with a shot known to pass through it, and that one shot must
			// score 100, 500 or 1000. Misses in between keep the score at 0, and the search gives
			// up after 12 tries.
			Assert.True (shot < 12, "no combo marker showed");
			if (Shown ("bonusX2")) { Shoot (-2, 85, 44.6f); Assert.Equal ("100", Text ("UILabelTargetScore")); break; }
			if (Shown ("bonusX5")) { Shoot (2, 85, 44.6f); Assert.Equal ("500", Text ("UILabelTargetScore")); break; }
			if (Shown ("bonusX10")) { Shoot (0, 94, 44.6f); Assert.Equal ("1000", Text ("UILabelTargetScore")); break; }
			Shoot (-1, 67);
			Player.Wait (0.5f);
		}
	}

	[Fact]
	public void TimeAttackEndsAfterSixtySecondsAndKeepsTheBest ()
	{
		string prefs = Path.GetTempFileName ();
		Launch (prefs);
		Play ("btnTimeAttack");
		Shoot (2, 85);
		// Play starts at 3.6 s. The shot's 3.8 s and 55 s more make 58.8 s of the 60, so the board
		// still shows. 1.5 s later, at 60.3 s, it has gone, but the finish screen only shows
		// within the next 2 s.
		Player.Wait (55);
		Assert.True (Shown ("timeAttackBoard"));
		Player.Wait (1.5f);
		Assert.False (Shown ("timeAttackBoard"));
		Assert.False (Shown ("finishScreen"));
		Player.Wait (2);
		Assert.True (Shown ("finishScreen"));
		Assert.Equal ("10", Text ("UILabelFinishScore"));
		Assert.Equal ("10", Text ("UILabelFinishHighScore"));
		Assert.Contains ("Ad: interstitial shows", output.ToString ());
		// A relaunch on the same file shows the stored best of 10.
		Launch (prefs);
		Assert.Equal ("10", Text ("UILabeltimeAttackHighScore"));
	}

	[Fact]
	public void TheBestRisesOnlyWhenBeaten ()
	{
		// The best is set to 50 after launch, so a score of 10 must leave both the label and the
		// stored value at 50.
		PlayerPrefs.SetInt ("ArcadeScoreT", 50);
		Play ("btnArcade");
		Shoot (2, 85);
		Player.Wait (0.5f);
		Assert.Equal ("10", Text ("UILabelArcadeScore"));
		Assert.Equal ("50", Text ("UILabelArcadeHighScore"));
		Assert.Equal (50, PlayerPrefs.GetInt ("ArcadeScoreT"));
	}

	[Fact]
	public void ArcadeEndsAfterTenLostBalls ()
	{
		Play ("btnArcade");
		// Nine wide misses leave the board up, and the tenth ends the round on the finish screen
		// with a score of 0.
		for (int ball = 0; ball < 9; ball++) Shoot (5.5f, 85);
		Assert.True (Shown ("ArcadeBoard"));
		Shoot (5.5f, 85);
		Player.Wait (0.5f);
		Assert.False (Shown ("ArcadeBoard"));
		Assert.True (Shown ("finishScreen"));
		Assert.Equal ("0", Text ("UILabelFinishScore"));
	}

	[Fact]
	public void PauseStopsTheClockAndMutesAndResumeCountsDown ()
	{
		Play ("btnTimeAttack");
		Player.Wait (5);
		Player.Click ("btnPause");
		Assert.True (Shown ("resumeScreen"));
		Assert.True (Sound ("crowdSound").mute);
		string time = Text ("UILabeltimeAttackTime");
		// Three seconds while paused leave the time label unchanged.
		Player.Wait (3);
		Assert.Equal (time, Text ("UILabeltimeAttackTime"));
		Player.Click ("btnResume");
		Assert.False (Shown ("resumeScreen"));
		Assert.True (Shown ("geriSayim"));
		Assert.False (Sound ("crowdSound").mute);
		// Resuming runs the countdown again, and the clock still stands at 3.4 s. By 5.6 s play is
		// back and the clock has moved on.
		Player.Wait (3.4f);
		Assert.Equal (time, Text ("UILabeltimeAttackTime"));
		Player.Wait (2.2f);
		Assert.True (Shown ("btnPause"));
		Assert.True (Score ("UILabeltimeAttackTime") < int.Parse (time));
	}

	[Fact]
	public void PauseRestartResetsTheModeAndMainMenuLoadsLevelZero ()
	{
		Play ("btnArcade");
		Shoot (5.5f, 85);
		Assert.Equal ("9", Text ("UILabelArcadeBall"));
		Player.Click ("btnPause");
		Player.Click ("pauseRestart");
		// pauseRestart puts the balls back to 10 at once and runs the countdown again.
		Assert.Equal ("10", Text ("UILabelArcadeBall"));
		Assert.True (Shown ("geriSayim"));
		Player.Wait (3.6f);
		Assert.True (Shown ("btnPause"));
		GameObject controller = Find ("GameController");
		Player.Click ("btnPause");
		Player.Click ("pauseMainMenu");
		// Application.LoadLevel rebuilds the level, so GameController is a new object. The menu
		// music only plays after one more frame.
		Assert.NotSame (controller, Find ("GameController"));
		Assert.True (Shown ("menuContainer"));
		Player.Wait (Player.Frame);
		Assert.True (Sound ("menuSound").isPlaying);
	}

	[Fact]
	public void FinishRestartPlaysAgainAndFinishMainMenuLoadsLevelZero ()
	{
		Play ("btnOneBall");
		// In one-ball mode a single miss ends the round. finishRestart gives the one ball back,
		// and a second miss ends the round again.
		Shoot (5.5f, 85);
		Player.Wait (0.5f);
		Assert.True (Shown ("finishScreen"));
		Player.Click ("finishRestart");
		Assert.False (Shown ("finishScreen"));
		Assert.Equal ("1", Text ("UILabeloneBall"));
		Player.Wait (3.6f);
		Shoot (5.5f, 85);
		Player.Wait (0.5f);
		Assert.True (Shown ("finishScreen"));
		Player.Click ("finishMainMenu");
		Assert.True (Shown ("menuContainer"));
		Assert.False (Shown ("finishScreen"));
	}
}
