/// <summary>
/// Static registry of the live timer, notifier, character and drinks collected.
/// </summary>
public static class GameManager
{
	public static TimerManager Timer;
	public static NotificationManager Notification;
	public static CharacterManager MainCharacter;
	public static int DrinksCollected;
}
