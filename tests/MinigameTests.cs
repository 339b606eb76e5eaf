/*
 * Plays the Whack, Monte, Dunk and DummyMinigame scenes through taps, drags and timed Player.Run
 * calls. After each step it checks bodies, sprites, sounds, scores and the music volume. Shuffle
 * loads Monte and plays all six rounds, so both Monte tests start from a finished shuffle.
 * MonteRoundEnds then calls the private end coroutine by reflection for each kind of choice. Run
 * times add up, so each assertion depends on the runs before it.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MinigameTests
{
	static T[] All<T>() where T : Object { return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

	/// <summary>
	/// Keeps the third '_'-separated part of each of the four digit sprites and joins them. For
	/// example, names ending in 0, 0, 2 and 0 give "0020".
	/// </summary>
	static string Digits(Whack_TimeDisplay d) { return string.Concat(new[] { d.h1, d.h2, d.m1, d.m2 }.Select(s => s.spriteName.Split('_')[2])); }

	static float Music() { return SoundManager.inst.audio.volume; }

	[Fact]
	public void WhackPopsClocksCountsDownAndHitsWithAShake()
	{
		Support.Fresh();
		Whack_Controller.playerErrorCount = 0;
		Support.Start("Whack");
		Whack_TimeDisplay time = Object.FindObjectOfType(typeof(Whack_TimeDisplay)) as Whack_TimeDisplay;
		Assert.Equal("0020", Digits(time));
		// Bodies that are already non-kinematic are counted first, so the later count shows
		// exactly one clock thrown in the first half second.
		int popped = All<Rigidbody>().Count(b => !b.isKinematic);
		Player.Run(0.5f);
		Rigidbody[] thrown = All<Rigidbody>().Where(b => !b.isKinematic).ToArray();
		Assert.Equal(popped + 1, thrown.Length);
		Rigidbody body = thrown[0];
		Assert.Equal(1200f, body.forces[0].y);
		// The first force is applied a quarter unit below the body's position.
		Assert.True(body.forcePositions[0] == body.transform.position + new Vector3(0, -0.25f, 0));
		// Each thrown body adds one "coffee" clip to the audio history.
		Assert.Equal(thrown.Length, SoundManager.inst.audio.history.Count(c => c.name == "coffee"));

		// Raising the acceleration by the threshold and stepping one frame registers a shake
		// before the three taps.
		Input.acceleration += new Vector3(Whack_TimeDisplay.ACCUM_THRESHOLD, 0, 0);
		Player.Step();
		for (int i = 1; i <= 3; i++)
			Device.Tap(Device.Find("Button" + i));
		// Each of the three taps counts as one player error and leaves one splash, which brings
		// the damage state to DAMAGE_ALMOST.
		Assert.Equal(3, Whack_Controller.playerErrorCount);
		Assert.Equal(3, All<Whack_CoffeeSplash>().Length);
		Assert.Equal(SimoneDamageState.DAMAGE_ALMOST, SimoneDamageState.inst.state);
		Player.Run(2.5f);
		Assert.Equal(0.3f, Music(), 2);
		Player.Run(8);
		// The display has counted down from "0020" to "0010" by this point.
		Assert.Equal("0010", Digits(time));

		// The shake total is zeroed by now: a weak tap's hand goes with its hammer.
		int hands = All<tk2dAnimatedSprite>().Count(s => s.name == "Hand");
		Device.Tap(Device.Find("Button4"));
		Player.Run(1);
		Assert.Equal(hands, All<tk2dAnimatedSprite>().Count(s => s.name == "Hand"));
	}

	[Fact]
	public void MusicComesBackAfterAGame()
	{
		Support.Fresh();
		Support.Start("Monte");
		MinigameController.minigameCompleted(1, Minigame.MINIGAME_MONTE, 0);
		Player.Run(0.9f);
		// The volume stays at 1 for 0.9 s after the game ends, then dips to 0.3–0.4 and climbs
		// back. It reaches 1 again about 3 s after the end.
		Assert.Equal(1f, Music());
		Player.Run(0.15f);
		Assert.InRange(Music(), 0.3f, 0.4f);
		Player.Run(1);
		Assert.InRange(Music(), 0.6f, 0.7f);
		Player.Run(1.1f);
		Assert.Equal(1f, Music());
	}

	[Fact]
	public void DummyMinigameWinStopsTheAlarmAndLoadsTheClock()
	{
		Support.Fresh();
		Support.Start("DummyMinigame");
		GameObject panel = Device.Find("Panel");
		Device.Tap(Device.Find("Panel/Label"));
		// Tapping the label hides its panel.
		Assert.False(panel.activeSelf);

		Support.Start("DummyMinigame");
		Alarm.alarmIsOccuring = true;
		Device.Tap(Device.Find("Panel/Win"));
		// A win clears the ringing alarm and returns to the Clock scene.
		Assert.False(Alarm.alarmIsOccuring);
		Assert.Equal("Clock", Application.loadedLevelName);
	}

	static Monte_CupShuffler Shuffle()
	{
		Support.Fresh();
		// playerErrorCount is a private static field, so it keeps its value across tests unless it
		// is reset here by reflection.
		typeof(Monte_Controller).GetField("playerErrorCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		Support.Start("Monte");
		Monte_CupShuffler s = Monte_CupShuffler.instance;
		Device.Tap(Device.Find("Btn1"));
		// A tap before the start leaves the choice at 0.
		Assert.Equal(0, s.userChoice);
		Device.Tap(Device.Find("StartButton"));
		// Each of the six rounds swaps two cups: mid-round they are off the cups' row.
		Player.Run(1.3f);
		// Each round is checked 0.9 s after the previous one, starting 1.3 s after the start tap.
		// The final 0.8 s run lets the last swap settle before the shuffler is returned.
		for (int i = 0; i < 6; i++, Player.Run(0.9f))
			Assert.Equal(2, new[] { s.cup1, s.cup2, s.cup3 }.Count(c => c.transform.position.y != -2));
		Player.Run(0.8f);
		return s;
	}

	[Fact]
	public void MonteShufflesAndTheRightCupSmashesTheClock()
	{
		Monte_CupShuffler s = Shuffle();
		Assert.NotEqual(new Vector3(0, -2, 0), s.startButton.transform.position);
		Assert.InRange(s.clockState, Monte_CupShuffler.CUP1, Monte_CupShuffler.CUP3);
		int cup = s.clockState;
		Device.Tap(Device.Find("Btn" + cup));
		// cup % 3 + 1 picks a different cup (3 gives 1, 1 gives 2). The second tap does not change
		// the first choice.
		Device.Tap(Device.Find("Btn" + (cup % 3 + 1)));
		Assert.Equal(cup, s.userChoice);
		Player.Run(1f);
		Assert.Single(All<Whack_SmokePuff>());
		Player.Run(0.5f);
		Assert.Null(Device.Find("Shuffler/Prize"));
		Assert.Contains(SoundManager.inst.audio.history, c => c.name == "destroy_clock");
		// A correct pick ends with the clock destroyed and the controller's delay set to 2.
		Assert.Equal(2f, MinigameController.CurrentDelay);
	}

	// The end of a round with the clock in cup 3: the right cup, a negative choice, and wrong cups
	// (their third miss reveals the clock only where the choice allows it).
	[Fact]
	public void MonteRoundEnds()
	{
		MethodInfo end = typeof(Monte_CupShuffler).GetMethod("end", BindingFlags.NonPublic | BindingFlags.Instance);
		foreach (int choice in new[] { 3, -1, 1, 2 })
		{
			Monte_CupShuffler s = Shuffle();
			s.clockState = Monte_CupShuffler.CUP3;
			s.cup1.transform.position = new Vector3(-3, -2, 0);
			s.cup2.transform.position = new Vector3(0, -2, 0);
			s.cup3.transform.position = new Vector3(3, -2, 0);
			s.userChoice = choice;
			// A wrong cup ends the round three times, and every other choice ends it once.
			for (int i = 0; i < (choice == 1 || choice == 2 ? 3 : 1); i++)
			{
				s.StartCoroutine((IEnumerator)end.Invoke(s, null));
				Player.Run(0.9f);
			}
			// A negative choice is given 3 s to finish, and the other choices 1.5 s.
			Player.Run(choice < 0 ? 3 : 1.5f);
			Assert.Equal(choice == 3 || choice < 0, Device.Find("Shuffler/Prize") == null);
			Assert.Equal(choice == 1 || choice == 2, SoundManager.inst.audio.history.Any(c => c.name == "buzzer"));
			// Checked to one decimal place: after choice 1, cup 3 is back on its row at -2;
			// otherwise it is lifted to -0.5.
			Assert.Equal(choice == 1 ? -2f : -0.5f, s.cup3.transform.position.y, 1);
		}
	}

	// A short drag resets the ball; a flick of 6 units throws it.
	[Fact]
	public void DunkThrowsHitTheTargetUntilTheFinale()
	{
		Support.Fresh();
		Support.Start("Dunk");
		Dunk_Ball ball = Object.FindObjectOfType(typeof(Dunk_Ball)) as Dunk_Ball;
		Dunk_Steam cover = Object.FindObjectOfType(typeof(Dunk_Steam)) as Dunk_Steam;
		Dunk_Controller c = Dunk_Controller.inst_dunk;
		Player.Run(1);
		// One second in, the steam cover is more than half opaque.
		Assert.True(cover.opacity > 0.5f);
		Device.Drag(ball.gameObject, 0, 3);
		Assert.True(ball.soapAtRest);
		// The short drag returns the ball to rest at y = -1.1.
		Assert.Equal(-1.1f, ball.transform.position.y, 3);
		for (int hit = 1; hit <= 3; hit++)
		{
			Device.Drag(ball.gameObject, 0, 6);
			Player.Run(0.5f);
			Assert.Equal(hit, ball.timeDisplay.totalScore);
			Assert.Single(All<Whack_SmokePuff>());
			// After each hit, the target moves to the next target position. After the third hit it
			// moves to x = 0.
			Assert.Equal(hit < 3 ? c.targetPositions[hit].position.x : 0, c.target.transform.position.x);
			Player.Run(0.2f);
			Assert.All(c.target.GetComponentsInChildren<Dunk_Spark>(), sp => Assert.True(sp.sprite.transform.localScale.x > 1.5f));
			Player.Run(2);
			Assert.True(ball.soapAtRest);
		}
		// The third hit starts the finale: the target drops to y = -4 and the bubbles rise above
		// 15.
		Assert.True(c.doingFinale);
		Assert.Equal(-4f, c.target.transform.position.y);
		Assert.All(c.deathAnimation.bubbles, b => Assert.True(b.transform.position.y > 15));
		// The cover clears ten seconds after it is full, each time.
		Player.Run(12.45f - Time.timeSinceLevelLoad);
		Assert.InRange(cover.opacity, 0f, 0.05f);
		c.target.timeDisplay.switchToTimer();
		Player.Run(2.3f);
		// Switching the display to its timer shows "0138" after 2.3 s, with both faded digits
		// fully visible.
		Assert.Equal("0138", Digits(c.target.timeDisplay));
		Assert.Equal(1f, c.target.timeDisplay.h2.alpha * c.target.timeDisplay.m2.alpha);
		Player.Run(29.62f - Time.timeSinceLevelLoad);
		Assert.InRange(cover.opacity, 0f, 0.05f);
	}
}
