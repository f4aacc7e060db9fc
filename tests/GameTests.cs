/*
 * Plays the game scene through Program.Run's text commands. Play starts each test in the main
 * menu, and Game clicks practice or 2player and then runs 60 frames (1.2 s). The tests then feed
 * clicks, touches, collisions and frame counts, and check the printed lines and the objects'
 * state. Input set by a command lasts for one frame only, because Engine.Frame clears it
 * afterwards. Printed lines are matched as text, so renaming an object, clip, texture or animation
 * breaks these assertions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// All tests share the static engine, time and input state, so Play rebuilds the menu in its
/// constructor and the assembly runs tests one at a time.
/// </summary>
public class GameTests : Play {

	[Fact]
	public void StartRacksTheBallsResetsTheGameAndHidesTheTwoPlayerHudInPractice () {
		string printed = Game(false);
		// Exact rack positions; any change to where balls are racked must update these three
		// checks.
		Assert.Equal(new Vector3(6.5f, 1.7f, -9.2f), Find("1").transform.position);
		Assert.Equal(new Vector3(10f, 1.7f, -7.2f), Find("15").transform.position);
		Assert.Equal(new Vector3(-7.9f, 4.5f, -9.2f), Find("white").transform.position);
		Assert.Equal(0.795f, Find("15_icon").transform.position.x, 3);
		Assert.Contains("* trigono animates trigono", printed);
		Assert.Contains("* GameMusic plays game music", printed);
		Assert.Contains("* player1 hidden", printed);
		Assert.True(Find("Main Camera").GetComponent<MouseOrbit>().enabled);
		Assert.True(Find("cue").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void AimOrbitsTheCameraByMouseOrTouchAndFire2MovesTheCueTip () {
		Game(false);
		Vector3 start = Find("Main Camera").transform.position;
		// With no Fire2 held, the two mouse axes turn the camera during that one frame.
		Run("mouse 10 2", "frames 1");
		Vector3 orbited = Find("Main Camera").transform.position;
		Assert.NotEqual(start, orbited);
		// With Fire2 held, the same axes move the cue tip instead: its local x and y take 0.3 and
		// 0.1, and the camera stays where it was.
		Run("button Fire2", "mouse 0.3 0.1", "frames 1");
		Assert.Equal(orbited, Find("Main Camera").transform.position);
		Assert.Equal(0.3f, Find("cuehelp").transform.localPosition.x, 3);
		Assert.Equal(0.1f, Find("cuehelp").transform.localPosition.y, 3);
		// On the 800 by 480 screen, a touch at 736, 96 lies at 0.92, 0.2, over the shoot button,
		// so it does not orbit; a touch at 300, 200 (0.375, 0.417) does.
		Run("platform Android", "touch 736 96 Moved", "mouse 10 0", "frames 1");
		Assert.Equal(orbited, Find("Main Camera").transform.position);
		Run("touch 300 200 Moved", "mouse 10 0", "frames 1");
		Assert.NotEqual(orbited, Find("Main Camera").transform.position);
	}

	[Fact]
	public void PowerGrowsByClickOrHeldTouchUpTo2000AndShrinksTheBar () {
		Game(false);
		// Twenty-one clicks on shoot take the power to its limit, and the bar then has zero height
		// with its centre at y 0.354.
		Run(Enumerable.Repeat("click shoot", 21).ToArray());
		Transform bar = Find("GUI_strbar").transform;
		Assert.Equal(0f, bar.localScale.y, 3);
		Assert.Equal(0.354f, bar.position.y, 3);
		// A held touch (Began, then Stationary) keeps the full bar at zero height instead of
		// resetting it.
		Run("platform Android", "touch 736 96 Began", "frames 1", "touch 736 96 Stationary", "frames 1");
		Assert.Equal(0f, bar.localScale.y, 3);
	}

	[Fact]
	public void ShotOnDesktopHitsTheBallAndTheNextIsArmedWhenTheBallsRest () {
		Game(false);
		Assert.Contains("* white plays cuesound once", Shoot());
		Assert.NotEqual(Vector3.zero, Find("white").GetComponent<Rigidbody>().velocity);
		Assert.False(Find("cue").GetComponent<Renderer>().enabled);
		Assert.True(Find("Top Camera").transform.position.y > 0);
		// While the balls still move, further shots make no cue sound, so no second shot is taken.
		Assert.DoesNotContain("cuesound", Run("frames 5") + Shoot());
		// The rest command followed by one frame shows the cue again and arms the next shot.
		Assert.Contains("* cue shown", Run("rest", "frames 1"));
		Assert.Contains("* white plays cuesound once", Shoot());
	}

	[Fact]
	public void ShotByTouchIsTakenOnReleaseAndResetsThePowerBar () {
		Game(false);
		Run("platform Android", "touch 736 96 Began", "frames 1", "touch 736 96 Stationary", "frames 1");
		// On a touch device the shot fires only when the touch ends. The bar then goes back to
		// height 0.4 with its centre at y 0.534, which is 0.18 above the empty bar's 0.354.
		Assert.Contains("* white plays cuesound once", Run("touch 736 96 Ended", "frames 1"));
		Assert.Equal(0.4f, Find("GUI_strbar").transform.localScale.y, 3);
		Assert.Equal(0.534f, Find("GUI_strbar").transform.position.y, 3);
		// A touch shot before the balls come to rest is ignored, as on desktop.
		Assert.DoesNotContain("cuesound", Run("touch 736 96 Began", "frames 1", "touch 736 96 Ended", "frames 1"));
		Run("rest", "frames 1");
		Assert.Contains("* white plays cuesound once", Run("touch 736 96 Began", "frames 1", "touch 736 96 Ended", "frames 1"));
	}

	[Fact]
	public void FirstHitOfTheWrongGroupOnTheSecondShotIsAFoul () {
		Game(true);
		Shoot();
		// Potting the 3 gives player 1 the solids, as the test below shows, so hitting the 9 first
		// on the next shot is a foul and grants ball in hand.
		Run("hit white 3", "enter 3 abyss", "rest", "frames 1");
		Shoot();
		string printed = Run("hit white 9", "frames 1");
		Assert.Contains("* white plays foul once", printed);
		Assert.Contains("player 1 foul", printed);
		Assert.True(Find("ballinhand").activeSelf);
	}

	[Fact]
	public void FirstHitRulesForBothPlayers () {
		Game(true);
		Shoot();
		Assert.Contains("On Collision is_firstplayer = False", Run("hit white 3"));
		Run("enter 3 abyss", "rest", "frames 1");
		Shoot();
		// Hitting the 8 first is a foul; Fire1 then places the ball in hand before the balls rest.
		Assert.Contains("* white plays foul once", Run("hit white 8"));
		Run("button Fire1", "frames 1", "rest", "frames 1");
		Shoot();
		// Hitting the 9 and then the 2 first gives no foul, but hitting the 4 on the shot after
		// that is reported as player 2's foul.
		Assert.DoesNotContain("foul", Run("hit white 9"));
		Assert.True(whiteball.is_firstplayer);
		Run("rest", "frames 1");
		Shoot();
		Assert.DoesNotContain("foul", Run("hit white 2"));
		Run("rest", "frames 1");
		Shoot();
		Assert.Contains("player 2 foul", Run("hit white 4"));
	}

	[Fact]
	public void PottingAnIconAnimatesAndTheFirstBallPottedByPlayer2SetsTheGroups () {
		Game(true);
		Shoot();
		string printed = Run("enter 5 abyss");
		Assert.Contains("* 5_icon animates iconslide", printed);
		Assert.Contains("* 5 plays pocket once", printed);
		// After player 2 pots a solid, is_solid is false; after player 1 does, it is true (next
		// test). counter1 and counter2 count the balls potted from each player's group.
		Assert.False(otherBalls.is_solid);
		Assert.Equal(1, otherBalls.counter2);
	}

	[Fact]
	public void FirstBallPottedByPlayer1SetsTheGroupsAndAnOpponentsBallIsAFoul () {
		Game(true);
		Shoot();
		Run("hit white 3", "enter 3 abyss");
		Assert.True(otherBalls.is_solid);
		Assert.Equal(1, otherBalls.counter1);
		// With solids given to player 1, potting the stripe 9 is a foul: it counts for player 2
		// and gives ball in hand.
		string printed = Run("enter 9 abyss", "frames 1");
		Assert.Contains("player 1 Foul", printed);
		Assert.Equal(1, otherBalls.counter2);
		Assert.False(whiteball.is_firstplayer);
		Assert.True(Find("ballinhand").activeSelf);
	}

	[Fact]
	public void EightBallAfterSevenOfTheOwnGroupWins () {
		Game(true);
		Shoot();
		// The first hit is the 1. Potting the solids 1 to 7 then completes player 1's group, so
		// the 8 wins.
		Run("hit white 1");
		for (int i = 1; i <= 7; i++)
			Run("enter " + i + " abyss");
		Assert.Contains("player 1 Win", Run("enter 8 abyss"));
		Assert.True(Find("player1win").activeSelf);
	}

	// Player 2 on solids; player 1 on solids; player 2 on strips after a foul; the 8-ball as the first ball potted.
	[Theory]
	[InlineData("enter 3 abyss", "player1win", "player 1 Win")]
	[InlineData("hit white 3|enter 3 abyss", "player2win", "player 2 Win")]
	[InlineData("hit white 3|enter 3 abyss|enter 9 abyss", "player1win", "player 1 Win")]
	[InlineData("hit white 3", "player2win", "player 2 win the game")]
	public void EightBallBeforeSevenOfTheOwnGroupLosesAndGoesBackToTheMenu (string moves, string winner, string said) {
		Game(true);
		Shoot();
		// Each case's moves are separated by | and run in order before the 8 is potted.
		Run(moves.Split('|'));
		Assert.Contains(said, Run("enter 8 abyss"));
		Assert.True(Find(winner).activeSelf);
		// The return to the menu comes after 140 frames (2.8 s) but within 160 frames (3.2 s) of
		// the 8 dropping.
		Assert.DoesNotContain("level MainMenu", Run("frames 140"));
		Assert.Contains("* level MainMenu loaded", Run("frames 20"));
	}

	[Fact]
	public void BallInHandFollowsTheMouseInsideTheTableUntilFire1 () {
		Game(false);
		Assert.Contains("* ballinhand shown", Run("enter white abyss"));
		// Mouse moves far past both sides pin the white to the table's limits: x 17 and z -2.4 on
		// one side, x -11.6 and z -16.2 on the other.
		Run("mouse 100 100", "frames 1");
		Assert.Equal(17f, Find("white").transform.position.x);
		Assert.Equal(-2.4f, Find("white").transform.position.z);
		Run("mouse -100 -100", "frames 1");
		Assert.Equal(-11.6f, Find("white").transform.position.x);
		Assert.Equal(-16.2f, Find("white").transform.position.z);
		Assert.Contains("* ballinhand hidden", Run("button Fire1", "frames 1"));
		// A ball placed with Fire1 starts at rest.
		Assert.Equal(Vector3.zero, Find("white").GetComponent<Rigidbody>().velocity);
		Assert.Contains("* ballinhand shown", Run("enter white room"));
	}

	[Fact]
	public void BallInHandOnATouchDeviceEndsWhenTheTouchEnds () {
		Game(false);
		// A touch that only moves keeps the ball in hand for five frames; ending the touch places
		// the ball.
		Run("platform Android", "enter white abyss", "touch 300 200 Moved", "frames 5");
		Assert.True(Find("ballinhand").activeSelf);
		Assert.Contains("* ballinhand hidden", Run("touch 300 200 Ended", "frames 1"));
	}

	[Fact]
	public void PauseThenResume () {
		Game(false);
		string printed = Run("click pause");
		// A time scale of 0 makes Engine.Frame skip FixedUpdate and keeps the game clock from
		// advancing.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("pause dialog").activeSelf);
		Assert.Contains("* interstitial ad asked for", printed);
		Assert.Contains("* mainmenu animates mainmenuslide", printed);
		Assert.Contains("* GameMusic stops game music", printed);
		// A second click on pause toggles the time scale back to 1.
		Run("click pause");
		Assert.Equal(1, Time.timeScale);
		Run("click pause");
		Assert.Contains("* GameMusic plays game music", Run("click resume"));
		Assert.Equal(1, Time.timeScale);
		// After resume, Find no longer returns the dialog, since it skips inactive and destroyed
		// objects.
		Assert.Null(Find("pause dialog"));
		Run("click pause");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseMenuRetryRestartAndBackToTheMenu () {
		Game(false);
		// The 3 is moved first so the test can see retry put it back in its rack place.
		Find("3").transform.position = Vector3.zero;
		Run("click pause");
		string printed = Run("click retry");
		Assert.Contains("* interstitial ad asked for", printed);
		Assert.Contains("* GameMusic plays game music", printed);
		Assert.Equal(new Vector3(7.3f, 1.7f, -8.7f), Find("3").transform.position);
		Assert.Equal(1, Time.timeScale);
		// The cue shows again within 60 frames (1.2 s) of the retry.
		Assert.Contains("* cue shown", Run("frames 60"));
		Assert.Contains("* trigono animates trigono", Run("click restart"));
		Assert.Contains("* level MainMenu loaded", Run("click pause", "click mainmenu"));
	}

	[Fact]
	public void TopCameraSlidesAndZooms () {
		Game(false);
		// Forty frames give the camera slide 0.8 s of game time.
		Assert.Contains("* camtop animates camviewslide", Run("click camtop", "frames 40"));
		Assert.True(Find("Top Camera").transform.position.y > 0.04f);
		Assert.False(Button_Click_Listener.isZoom);
	}

	[Fact]
	public void VictorySoundPlaysVictoryOrDefeatAndStopsOnReset () {
		Game(false);
		// A value of true plays the victory clip; false stops it and plays defeat; resetGame stops
		// whichever clip is playing.
		Assert.Contains("* VictorySound plays victory", Run("send VictorySound playSoundOfVictory true"));
		string printed = Run("send VictorySound playSoundOfVictory false");
		Assert.Contains("* VictorySound stops victory", printed);
		Assert.Contains("* VictorySound plays defeat", printed);
		Assert.Contains("* VictorySound stops defeat", Run("send VictorySound resetGame"));
	}

	[Fact]
	public void BallsClickTrigerLogsASphereAndPlayersArePushedDown () {
		Game(false);
		Assert.Contains("* 1 plays impact once", Run("hit 1 2"));
		Assert.Contains("other.gameObject.name  =  sphere", Run("enter sphere triger"));
		Run("enter sphere players");
		// A sphere entering the players trigger gives the players object a downward velocity.
		Assert.True(Find("players").GetComponent<Rigidbody>().velocity.y < 0);
	}
}
