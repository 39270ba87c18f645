/*
 * Raises ZoneEntered or ZoneExited when a layer 14 collider enters or leaves this trigger, passing
 * the collider and a point taken from this transform.
 */
using UnityEngine;

public delegate void ZoneEnterHandler(Collider other, Vector3 position);
public delegate void ZoneExitHandler(Collider other, Vector3 position);

public class ZoneSensor : MonoBehaviour
{	
    public event ZoneEnterHandler ZoneEntered;
	public event ZoneExitHandler ZoneExited;
	
	private Transform thisTransform;
	
	void Awake()
	{
		thisTransform = transform;
	}
		
	void OnTriggerEnter(Collider other)
	{	
		if (other.gameObject.layer == 14 && ZoneEntered != null)
		{			
			// The point is the transform applied to its own world position, then halved.
			ZoneEntered(other, thisTransform.TransformPoint(thisTransform.position) / 2);
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.layer == 14 && ZoneExited != null)
		{			
			ZoneExited(other, thisTransform.TransformPoint(thisTransform.position) / 2);
		}
	}
}
