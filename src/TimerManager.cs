using UnityEngine;

[AddComponentMenu("That Guy/Managers/Timer Manager")]
public class TimerManager : MonoBehaviour 
{
	#region Fields
	private tk2dTextMesh timerText;
    private Transform thisTransform;
	private int timeAllowed;
	#endregion
	
	#region Public Fields
	public int clockTime = 120;
	#endregion
	
	#region Entry Point
	// Awake
	void Awake()
	{
        thisTransform = transform;
	}
	
	// Use this for initialization
	void Start () 
	{
        GameManager.Timer = this;
        timerText = GetComponent<tk2dTextMesh>();
		
		//Put a copy of the clockTime in here in case we change the time during gameplay
		timeAllowed = clockTime;
        RenderClock();
		
		//Update the clock every second
		InvokeRepeating("SetTime", 1, 1);
	}
	#endregion
	
	#region Public Methods
	public void StopClock()
	{
		// Cancelling the repeat stops clockTime from going below zero after the failure.
		CancelInvoke("SetTime");
		StopAllCoroutines();
		Go.killAllTweensWithTarget(timerText);
		Go.killAllTweensWithTarget(thisTransform);
	}
	#endregion

	#region Local Methods
    private void RenderClock()
    {
        // For example, 125 renders as "2:05".
        int minAmt = Mathf.Abs(clockTime / 60);
        int secAmt = clockTime % 60;
        timerText.text = minAmt + ":" + secAmt.ToString("00");
        timerText.Commit();
    }
	
	private void SetTime()
	{
        // Counts down one second per SetTime call. Notifications and the flash below match exact
        // values, so each fires on a single tick.
        clockTime--;
        CheckForFriends();
        RenderClock();

        //If the timer runs out
        if (clockTime == 0)
        {
			StopClock();

            //Track the amount of distance traveled and add it to the game
            TrackingManager.SetCustomDimension(2, ProgressMarker.DistanceTraveled.ToString());

            //Track the number of beers collected and add it to the game
            TrackingManager.SetCustomDimension(1, GameManager.DrinksCollected.ToString());

            //Log the event as a failure
            TrackingManager.LogEvent("Level Fail", Application.loadedLevelName, "Clock Ran Out", clockTime);
            
            //Tell the character to commit suicide... sweet sweet release
            GameManager.MainCharacter.BeginKill();
		}
	}

    private void CheckForFriends()
    {
        // Prompts fire at fixed fractions of the starting time, e.g. 120 gives 78, 60, 36 and 18.
        // The else-if chain means that if two fractions round to the same second, only the first
        // one fires.
        if (clockTime == Mathf.RoundToInt(0.65f * timeAllowed))
        {
            GameManager.Notification.ShowFriendsNotification(0);
        }
        else if (clockTime == Mathf.RoundToInt(0.5f * timeAllowed))
        {
            GameManager.Notification.ShowFriendsNotification(1);
        }
        else if (clockTime == Mathf.RoundToInt(0.3f * timeAllowed))
        {
            GameManager.Notification.ShowFriendsNotification(2);
        }
        else if (clockTime == Mathf.RoundToInt(0.15f * timeAllowed))
        {
            GameManager.Notification.ShowFriendsNotification(3);
        }

        // The flash starts only when the clock passes 30. A clock that starts at or below 30 never
        // flashes.
        if (clockTime == 30)
        {
            StartCoroutine(FlashClock());
        }
    }

    private System.Collections.IEnumerator FlashClock()
    {
        Go.to(timerText, 0.5f, new TweenConfig().colorProp("color", new Color(0.9f, 0.3f, 0.3f, 1.0f), false).setIterations(-1, LoopType.RestartFromBeginning));
        Go.to(thisTransform, 0.2f, new TweenConfig().scale(new Vector3(1.2f, 1.2f, 1.2f), false).setIterations(-1, LoopType.PingPong));

        AudioController.GetCurrentMusic().audio.pitch = 1.15f;

		// Commit every frame so the tweened colour reaches the text mesh.
		while (true)
		{
			timerText.Commit();
			yield return null;
		}
    }
	#endregion
}
