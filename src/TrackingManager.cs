// The analytics service is not here: each event goes to the log with the dimensions set so far.
using UnityEngine;
using System.Collections.Generic;

public static class TrackingManager
{
	private static SortedDictionary<int, string> customDimensions = new();

	public static void SetCustomDimension(int index, string value)
	{
		customDimensions[index] = value;
	}

	public static void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log(string.Join(", ", category, action, label, value, string.Join(", ", customDimensions)));
	}
}
