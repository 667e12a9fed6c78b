/*
 * Starts each game mode from the menu and checks the countdown, the kick, the flight and the
 * result screens. Shots are fired either as raw Player.Swipe gestures or through GameTest's Swipe,
 * which turns a target x, power and depth into a gesture. The asserts read animator triggers,
 * audio flags, rigidbody state and label texts at set waits after a click or swipe, so they depend
 * on the game's timers: the 3.6-second countdown, the kick about a second after the swipe, and the
 * result a little after that.
 */
using Host;
using UnityEngine;
using Xunit;

// Starting a mode, shooting by swipe, goals and misses.
public class PlayTests : GameTest
{
	/// <summary>
	/// Each row pairs a mode button with the label that shows that mode's starting count.
	/// </summary>
	[Theory]
	[InlineData ("btnTimeAttack", "UILabeltimeAttackTime", "60")]
	[InlineData ("btnArcade", "UILabelArcadeBall", "10")]
	[InlineData ("btnOneBall", "UILabeloneBall", "1")]
	[InlineData ("btnTarget", "UILabelTargetBall", "60")]
	[InlineData ("btnWallKick", "UILabelWallBall", "10")]
	public void StartingAModeCountsDownWhistlesAndShowsItsBoard (string button, string count, string shown)
	{
		Player.Click (button);
		Assert.False (Shown ("NguiBackground"));
		Assert.True (Shown ("geriSayim"));
		Assert.Equal (shown, Text (count));
		Assert.True (Sound ("crowdSound").isPlaying);
		Assert.False (Sound ("menuSound").isPlaying);
		// Target mode hides the keeper and shows the three targets; every other mode does the
		// reverse.
		Assert.Equal (button != "btnTarget", Shown ("goalKeeper"));
		Assert.Equal (button == "btnTarget", Shown ("target1") && Shown ("target2") && Shown ("target3"));
		if (button == "btnWallKick")
		{
			// Only wall mode brings the wall into play, 9.15 to 9.2 units from the ball.
			float distance = Vector3.Distance (Find ("Baraj").transform.position, Find ("ball").transform.position);
			Assert.InRange (distance, 9.15f, 9.2f);
		}
		// The whistle is silent at 2.4 seconds and playing at 2.6, and the pause button shows only
		// once the countdown has ended, by 3.6 seconds.
		Player.Wait (2.4f);
		Assert.False (Sound ("whistleSound").isPlaying);
		Player.Wait (0.2f);
		Assert.True (Sound ("whistleSound").isPlaying);
		Assert.False (Shown ("btnPause"));
		Player.Wait (1);
		Assert.False (Shown ("geriSayim"));
		Assert.True (Shown ("btnPause"));
	}

	[Fact]
	public void TheWallStandsBeforeTheFirstKickAfterOtherMenus ()
	{
		// Visiting settings first checks that the wall is still placed when another menu came
		// before the mode.
		Player.Click ("settings");
		Player.Click ("settingsBack");
		Player.Click ("btnWallKick");
		float distance = Vector3.Distance (Find ("Baraj").transform.position, Find ("ball").transform.position);
		Assert.InRange (distance, 9.15f, 9.2f);
		// Back in the menu and in another mode, the wall is out of play.
		Player.Wait (3.6f);
		Player.Click ("btnPause");
		Player.Click ("pauseMainMenu");
		Player.Click ("btnTarget");
		// A z of -30 is where the wall stands out of play.
		Assert.Equal (-30, Find ("Baraj").transform.position.z);
	}

	[Fact]
	public void ASwipeKicksCurlsFollowsAndPlacesTheBallAgain ()
	{
		Play ("btnTimeAttack");
		GameObject ball = Find ("ball");
		Vector3 spot = ball.transform.position, camera = Find ("Main Camera").transform.position;
		// This curved three-point swipe is the shot. The straight swipe that follows comes before
		// the kick.
		Player.Swipe (new Vector2 (240, 100), new Vector2 (320, 300), new Vector2 (280, 500));
		// A straight swipe before the kick changes nothing.
		Player.Swipe (new Vector2 (240, 100), new Vector2 (240, 500));
		// At 0.8 seconds the kicker's trigger is set but the ball is still on its spot. By 1.0
		// second it has been kicked, the kick sound plays and the keeper has a dive.
		Player.Wait (0.8f);
		Assert.Equal ("kicker", Animation ("kicker"));
		Assert.Equal (spot, ball.transform.position);
		Player.Wait (0.2f);
		Assert.True (Sound ("kickSound").isPlaying);
		Assert.NotNull (Animation ("goalKeeper"));
		// A _curveDist of more than 1 either way shows that the curved swipe gave the shot a curl.
		Assert.True (Mathf.Abs (Find ("FreeKick").GetComponent<FreeKscript> ()._curveDist) > 1);
		// The curl bends the ball as much at 100 frames a second as at 50.
		Rigidbody body = ball.GetComponent<Rigidbody> ();
		// at50 is the x velocity gained over 0.1 seconds of normal frames. Ten 0.01-second steps
		// must give the same gain to three decimals. AddForce adds force / mass x 0.02 per call
		// whatever the frame's length, so this needs the curl's calls to follow game time rather
		// than the frame count.
		float before = body.velocity.x;
		Player.Wait (0.1f);
		float at50 = body.velocity.x - before;
		before = body.velocity.x;
		// Engine.Step is called directly here to run frames of 0.01 seconds.
		for (int i = 0; i < 10; i++) Engine.Step (0.01f, false, Input.mousePosition);
		Assert.Equal (at50, body.velocity.x - before, 3);
		Player.Wait (0.3f);
		Assert.True (ball.transform.position.z > spot.z + 5);
		Assert.NotEqual (camera, Find ("Main Camera").transform.position);
		Player.Wait (2.4f);
		// Once the shot is over, the ball is kinematic again and stands on a new spot 25 to 29
		// units from x 0 at depth 45.
		Assert.True (ball.GetComponent<Rigidbody> ().isKinematic);
		Assert.NotEqual (spot, ball.transform.position);
		float range = Vector3.Distance (ball.transform.position, new Vector3 (0, 0.135f, 45));
		Assert.InRange (range, 24.99f, 29.01f);
	}

	[Fact]
	public void SwipesBeforePlayAndTapsAreNoShot ()
	{
		// A swipe during the countdown and a tap of 8 pixels after it both fail to kick. The
		// kicker's trigger stays null and the ball stays on its spot.
		Player.Click ("btnArcade");
		Vector3 spot = Find ("ball").transform.position;
		Player.Swipe (new Vector2 (240, 100), new Vector2 (240, 500));
		Player.Wait (3.6f);
		Player.Swipe (new Vector2 (240, 100), new Vector2 (240, 108));
		Player.Wait (2);
		Assert.Null (Animation ("kicker"));
		Assert.Equal (spot, Find ("ball").transform.position);
	}

	/// <summary>
	/// Each row aims at x at depth 45 with a power, and names the keeper trigger expected 1.2
	/// seconds later.
	/// </summary>
	[Theory]
	[InlineData (0.6f, 50, "solFitiOrta")]
	[InlineData (-0.6f, 100, "sagFitiUst")]
	[InlineData (2, 45, "solFitiBodyBlock")]
	[InlineData (0.2f, 90, "usttenOut")]
	public void TheKeeperDivesToTheZoneOfTheShot (float x, float power, string dive)
	{
		Play ("btnTimeAttack");
		Swipe (x, power);
		Player.Wait (1.2f);
		Assert.Equal (dive, Animation ("goalKeeper"));
	}

	[Fact]
	public void TheWallJumpsAtAKickInWallMode ()
	{
		Play ("btnWallKick");
		Swipe (2, 85);
		Player.Wait (1.1f);
		// The wall's trigger is still null at 1.1 seconds and is jump at 1.2, and both wall
		// players get it.
		Assert.Null (Animation ("baraj"));
		Player.Wait (0.1f);
		Assert.Equal ("jump", Animation ("baraj"));
		Assert.Equal ("jump", Animation ("baraj2"));
	}

	[Fact]
	public void AGoalShowsSoundsFadesScoresTenAndRollsMarkers ()
	{
		// Swipe (2, 85) is the shot these tests use as a sure goal. The checks follow its
		// timeline: the goal text and sound at 2 s, the score of 10 at 2.5 s, the fade still above
		// 0.5 at 3.8 s, and new markers by 4.8 s.
		Play ("btnTimeAttack");
		Swipe (2, 85);
		Player.Wait (2);
		Assert.True (Shown ("GoalText"));
		Assert.True (Sound ("goalSound").isPlaying);
		Player.Wait (0.5f);
		Assert.Equal ("10", Text ("UILabeltimeAttackScore"));
		Player.Wait (1.3f);
		Assert.True (GUI.color.a > 0.5f);
		Player.Wait (1);
		// The ^ requires exactly one marker of each left and right pair to be shown.
		Assert.True (Shown ("bonusX90UpperLeft") ^ Shown ("bonusX90UpperRight"));
		Assert.True (Shown ("bonusX30LowerLeft") ^ Shown ("bonusX30LowerRight"));
		Assert.False (Shown ("MissText"));
	}

	[Theory]
	[InlineData (5.5f, 85)]   // wide
	[InlineData (2, 110)]     // over
	[InlineData (2, 42)]      // short
	[InlineData (0, 85)]      // saved by the keeper
	public void AMissShowsSoundsAndCostsAnArcadeBall (float x, float power)
	{
		// Every kind of miss must give the same result: the miss text and sound, one of the ten
		// arcade balls taken, and the score left at 0.
		Play ("btnArcade");
		Swipe (x, power);
		Player.Wait (2.2f);
		Assert.True (Shown ("MissText"));
		Assert.True (Sound ("missSound").isPlaying);
		Player.Wait (0.2f);
		Assert.Equal ("9", Text ("UILabelArcadeBall"));
		Assert.Equal ("0", Text ("UILabelArcadeScore"));
	}

	[Theory]
	[InlineData ("btnOneBall", "UILabeloneBall", "0")]
	[InlineData ("btnWallKick", "UILabelWallBall", "9")]
	[InlineData ("btnTimeAttack", "UILabeltimeAttackScore", "0")]
	[InlineData ("btnTarget", "UILabelTargetScore", "0")]
	public void AMissCostsABallOnlyInBallModes (string button, string label, string after)
	{
		// after is the label's text after one wide miss. Only the one-ball and wall modes count
		// balls down; the other modes show a score of 0.
		Play (button);
		Shoot (5.5f, 85);
		Assert.Equal (after, Text (label));
		// Only one-ball mode ends on this miss, shown by its finish screen or its hidden label.
		// Every other mode must keep the label and no finish screen.
		Assert.Equal (button == "btnOneBall", Shown ("finishScreen") || !Shown (label));
	}
}
