/*
 * xUnit tests build a fresh Level each and run it in whole or fractional seconds, then check the
 * clock text, the friend prompts, the flash at thirty, time-out, stopping, the sensors and the
 * falling drink. Static state such as GameManager, the console writer and the music pitch carries
 * over between tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void ClockShowsMinutesAndSecondsAndCountsDown()
	{
		Level level = new(125);
		level.Run(1);
		// The expected text stays one second above the time left: 125−1 is 124, yet "2:05" is
		// expected, and after 62 s, "1:04".
		Assert.Equal("2:05", level.ClockText.text);
		level.Run(61);
		Assert.Equal("1:04", level.ClockText.text);
	}

	/// <summary>
	/// Runs seconds+1 one-second chunks and, at each change of text, appends the clock and the
	/// prompt's index; a text that is no prompt gives index −1.
	/// </summary>
	private static string Prompts(int seconds)
	{
		Level level = new(seconds);
		string seen = "";
		for (int i = 0; i <= seconds; i++)
		{
			string shown = level.NotificationText.text;
			level.Run(1);
			if (level.NotificationText.text != shown)
			{
				seen += level.ClockText.text + " " + Array.IndexOf(GameManager.Notification.friendsPrompts, level.NotificationText.text) + ",";
			}
		}
		return seen;
	}

	[Fact]
	public void FriendsPromptsFireAtTheirFractionsAndOnlyTheFirstOfATie()
	{
		Assert.Equal("0:29 0,0:22 1,0:14 2,0:07 3,", Prompts(45));
		// For 3 s the expected string skips index 1, the case the test name calls a tie.
		Assert.Equal("0:02 0,0:01 2,0:00 3,", Prompts(3));
	}

	[Fact]
	public void ClockFlashesWhenPassingThirtyOnly()
	{
		AudioSource music = AudioController.GetCurrentMusic().audio;
		// The music object is shared across tests, so its pitch is reset before checking it.
		music.pitch = 1;
		Level level = new(30);
		level.Run(5);
		Assert.Equal((1f, 1f), (music.pitch, level.ClockText.color.g));
		level = new(31);
		level.Run(2.5f);
		Assert.Equal(1.15f, music.pitch);
		Assert.True(level.ClockText.color.g < 1 && GameManager.Timer.transform.localScale.x > 1);
	}

	[Fact]
	public void TimeOutStopsAtZeroLogsTheFailureAndKillsTheCharacter()
	{
		StringWriter log = new();
		// The stub Debug.Log writes to Console, so this captures the log; the redirect stays for
		// later tests.
		Console.SetOut(log);
		GameManager.DrinksCollected = 3;
		Level level = new(2);
		level.Run(5);
		Assert.Equal("0:00", level.ClockText.text);
		// Custom dimensions print as [index, value], so dimension 1 is expected to carry the 3
		// drinks set above.
		Assert.Contains("Level Fail, Level 1, Clock Ran Out, 0, [1, 3], [2, 1.984375]", log.ToString());
		Assert.True(GameManager.MainCharacter.isDead);
	}

	[Fact]
	public void StopClockHoldsTheTime()
	{
		Level level = new(120);
		level.Run(3);
		GameManager.Timer.StopClock();
		level.Run(3);
		Assert.Equal("1:58", level.ClockText.text);
	}

	[Fact]
	public void SensorsShowAndHideTheSectionForLayer14BehindThem()
	{
		Level level = new(120);
		// One frame first so every Start has run before the character moves.
		Engine.Frame(Level.Step);
		Assert.False(level.Animation.gameObject.active);
		level.Move(10);
		Assert.True(level.Animation.gameObject.active && level.Animation.playing);
		level.Animation.playing = false;
		string seen = "";
		// Each tuple sets layer and z, then moves; one digit per move records whether the
		// container is shown.
		foreach ((float dx, int layer, int z) in new (float, int, int)[] { (1.5f, 14, 1), (8, 0, 0), (2, 14, 0), (-2, 14, 0), (2, 0, 0), (-2, 14, 0), (2, 14, 1), (-2, 14, 0), (2, 14, 0), (-11.5f, 14, 0), (1.5f, 14, 0) })
		{
			level.Character.layer = layer;
			level.Character.transform.position.z = z;
			level.Move(dx);
			seen += level.Container.active ? 1 : 0;
		}
		Assert.Equal("11100000110", seen);
		// Playing was cleared at 560, so the container showing again must not restart the
		// animation.
		Assert.False(level.Animation.playing);
	}

	[Fact]
	public void DrinkIsClippedWhileItFalls()
	{
		Level level = new(120);
		level.Run(2);
		Assert.Equal(1, level.Drink.clipBottomLeft.y);
		Assert.InRange(level.Drink.transform.position.y, -342, -335);
	}
}
