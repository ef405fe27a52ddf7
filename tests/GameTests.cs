/*
 * Drives Play through its text commands and checks the status lines it returns. Play keeps its
 * world in static state, so the Game helper builds a fresh Play, whose constructor reloads the
 * menu, then clicks Start_Button so that the frame run with that click loads level 1. Each run
 * step is 0.02 simulated seconds.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	Play play = new Play();

	/// <summary>
	/// Gives the status after the last command, or null when none are passed.
	/// </summary>
	string Do(params string[] commands)
	{
		string status = null;
		foreach (var c in commands)
			status = play.Do(c);
		return status;
	}

	string Game(params string[] commands)
	{
		play = new Play();
		Do("click Start_Button");
		return Do(commands);
	}

	[Fact]
	public void MainMenuStartsTheGameAndQuits()
	{
		Assert.StartsWith("level 1", Do("click Start_Button"));
		play = new Play();
		Assert.EndsWith("quit", Do("click Quit_Button"));
	}

	[Fact]
	public void RunnerIsCarriedForwardAtTopSpeed()
	{
		// Fifty frames make one simulated second.
		Assert.Contains("speed=20.0 top=20.0", Game("run 50"));
	}

	[Fact]
	public void SprintRaisesTopSpeedThenEasesBack()
	{
		// 240 frames are 4.8 simulated seconds held at sprint; the 110 after them let top speed
		// fall back.
		Assert.Contains("speed=30.0 top=30.0", Game("press Sprint", "run 240"));
		Assert.Contains("speed=20.0 top=20.0", Do("run 110"));
	}

	[Fact]
	public void MouseTurnsBodyAndPitchesCameraWithinClamp()
	{
		Assert.Contains("body=(0.0, 30.0, 0.0) camera=(270.0,", Game("mouse 5 30", "run 50"));
	}

	[Fact]
	public void LookBackFacesBehindUntilReleased()
	{
		Assert.Contains("camera=(0.0, 180.0, 0.0)", Game("press Look Back", "run 10"));
		Assert.Contains("camera=(0.0, 0.0, 0.0)", Do("release Look Back"));
	}

	[Fact]
	public void PauseStopsTheMotorAndItsMenuRestartsOrQuits()
	{
		Assert.Matches("body=\\(0.0, 0.0, 0.0\\).* inPlay=False pause=True", Game("press Pause", "mouse 5 0"));
		Assert.Contains("inPlay=True pause=False", Do("press Pause"));
		Assert.Contains("pos=(0.0, 0.0, 0.0)", Do("run 50", "click Restart"));
		Assert.StartsWith("level 0", Do("click Quit_Button"));
	}

	[Fact]
	public void CountdownReturnsToTheMenuAtZero()
	{
		Assert.Contains("timer=119", Game("mouse 15 0", "run 49", "press Pause", "run 30"));
		Assert.StartsWith("level 1", Do("press Pause", "run 5800"));
		Assert.StartsWith("level 0", Do("run 150"));
	}

	[Fact]
	public void PathsScoreOrderOnceAndChaosAgainstIt()
	{
		Assert.Contains("score=1 ", Game("mouse 1.5 0", "run 120"));
		Assert.Contains("score=1 ", Do("mouse -31.5 0", "run 60"));
		Assert.Contains("score=-1 ", Game("mouse -1.5 0", "run 120"));
	}

	[Fact]
	public void EndGradesOrderAboveZeroElseChaos()
	{
		Assert.Contains("inPlay=False pause=False endUI=True results='You Have Been Graded: ORDER!'", Game("mouse 1.5 0", "run 120", "mouse -1.5 0", "run 300", "press Sprint", "run 700"));
		// The third argument is a precision, so the values are compared to three decimal places.
		Assert.Equal(-5, GameObject.Find("CharacterCamera").transform.localPosition.z, 3);
		Assert.NotNull(GameObject.Find("Order"));
		Assert.Contains("results='You Have Been Graded: CHAOS!'", Game("run 420", "press Sprint", "run 700"));
		Assert.NotNull(GameObject.Find("Chaos"));
	}

	[Fact]
	public void ClockworksChaseUnlessPausedAndCatchTheRunner()
	{
		Game("run 5", "press Pause");
		var main = GameObject.Find("Main Clockwork").rigidbody;
		var v = main.velocity;
		// Twenty frames while paused must leave the main clockwork's velocity as it was.
		Assert.Matches(" Main Clockwork=\\S+ chasing Clockwork=\\S+$", Do("run 20"));
		Assert.Equal(v, main.velocity);
		Assert.EndsWith("chasing", Do("press Pause", "run 450"));
		Assert.StartsWith("level 0", Do("run 300"));
		// With no commands, Game only loads level 1 and returns null.
		Game();
		GameObject.Find("Detection").GetComponent<Detection>().isMain = true;
		Assert.DoesNotMatch("chasing$", Do("run 500"));
	}
}
