/*
 * Builds a scene by hand in the stub engine and drives it like a player. The constructor loads
 * "Level 1", which drops earlier behaviours, then attaches the scripts under test to new objects.
 * Run advances Engine.Frame in fixed steps and moves the character after each one, while Move
 * stands in for physics by sending trigger messages to the two sensors. Main prints the state
 * after each simulated second until the timer's clockTime reaches zero.
 */
using System;
using UnityEngine;

// Does the engine's part: lays out a level, runs its frames and sends physics' trigger messages.
public class Level
{
	/// <summary>
	/// A power of two, so float sums of it stay exact: 64 steps make exactly one second, and Run(1)
	/// does 64 frames.
	/// </summary>
	public const float Step = 1 / 64f;

	public tk2dTextMesh ClockText, NotificationText;
	public GameObject Character, Container, Section;
	public tk2dAnimatedSprite Animation;
	public tk2dClippedSprite Drink;

	public Level(int seconds)
	{
		// Must come first: it clears the engine's behaviour list, so anything added before it
		// would never tick.
		Application.LoadLevel("Level 1");
		GameObject clock = new("Clock");
		ClockText = clock.AddComponent<tk2dTextMesh>();
		clock.AddComponent<TimerManager>().clockTime = seconds;
		GameObject notification = new("Notification");
		NotificationText = notification.AddComponent<tk2dTextMesh>();
		notification.AddComponent<NotificationManager>();
		Character = new("Character") { layer = 14 };
		Character.AddComponent<Collider>();
		Character.AddComponent<ProgressMarker>();
		Character.AddComponent<CharacterManager>();
		Section = new("Section");
		Container = Child("Container", Section, 0);
		GameObject sprite = Child("Sprite", Container, 0);
		Animation = sprite.AddComponent<tk2dAnimatedSprite>();
		sprite.AddComponent<AnimatedManager>();
		Child("Sensor One", Section, 10).AddComponent<ZoneSensor>();
		Child("Sensor Two", Section, 20).AddComponent<ZoneSensor>();
		Section.AddComponent<EnvironmentTrigger>();
		GameObject drink = new("Drink");
		Drink = drink.AddComponent<tk2dClippedSprite>();
		drink.AddComponent<DrinkEmpty>();
	}

	static GameObject Child(string name, GameObject parent, float x)
	{
		GameObject child = new(name);
		child.transform.SetParent(parent.transform);
		child.transform.position = new(x, 0, 1);
		return child;
	}

	// A sensor's trigger is a unit wide.
	public void Move(float dx)
	{
		float from = Character.transform.position.x;
		Character.transform.position.x += dx;
		foreach (string name in new[] { "Sensor One", "Sensor Two" })
		{
			Transform sensor = Section.transform.Find(name);
			// Inside means less than 1 from the sensor's x, checked at the old and new x. From 8.5
			// with dx 1, sensor One at 10 goes from 1.5 to 0.5 away and gets OnTriggerEnter. A
			// move that jumps clear across a band sends nothing.
			bool was = Math.Abs(sensor.position.x - from) < 1, now = Math.Abs(sensor.position.x - from - dx) < 1;
			if (was != now) { sensor.gameObject.SendMessage(now ? "OnTriggerEnter" : "OnTriggerExit", Character.GetComponent<Collider>()); }
		}
	}

	// The character walks a unit a second.
	public void Run(float seconds)
	{
		// Each frame runs before its move, so scripts see the previous step's position; Run(2.5f)
		// does 160 frames.
		for (float t = 0; t < seconds; t += Step)
		{
			Engine.Frame(Step);
			Move(Step);
		}
	}

	static void Main(string[] args)
	{
		Level level = new(args.Length > 0 ? int.Parse(args[0]) : 120);
		do
		{
			level.Run(1);
			Console.WriteLine($"{level.ClockText.text} green {level.ClockText.color.g:0.00} scale {GameManager.Timer.transform.localScale.x:0.00} pitch {AudioController.GetCurrentMusic().audio.pitch} | {level.NotificationText.text} | shown {level.Container.active} playing {level.Animation.playing} | clip {level.Drink.clipBottomLeft.y:0.00} y {level.Drink.transform.position.y:0} | distance {ProgressMarker.DistanceTraveled} dead {GameManager.MainCharacter.isDead}");
		}
		while (GameManager.Timer.clockTime > 0);
	}
}
