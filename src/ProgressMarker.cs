/*
 * Each Update publishes, in a static shared by all instances, how far its object moved along x
 * since Start.
 */
using UnityEngine;

public class ProgressMarker : MonoBehaviour
{
	public static float DistanceTraveled;

	private Transform thisTransform;
	private float startX;

	void Start()
	{
		thisTransform = transform;
		startX = thisTransform.position.x;
	}

	void Update()
	{
		DistanceTraveled = thisTransform.position.x - startX;
	}
}
