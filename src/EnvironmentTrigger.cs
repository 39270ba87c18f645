/*
 * Hides the objects under the Container child and shows them only between two zone sensors:
 * entering Sensor One or leaving Sensor Two shows them, while leaving Sensor One or entering
 * Sensor Two hides them. Animated managers are initialised the first time the objects are shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvironmentTrigger : MonoBehaviour
{
    public static int triggerCounter;
	
	private Transform[] gameTransforms;
	private List<GameObject> gameObjectList;
	private Transform thisTransform;
	private ZoneSensor sensorOne, sensorTwo;
    private AnimatedManager[] animatedManagers;

	private bool initAnimation;
	private bool isEnabled = true;

    public static EnvironmentTrigger oldTrigger = null;
	
	void Awake()
	{
		thisTransform = transform;
	}
	
	void Start () 
	{
		// GetComponentsInChildren includes Container itself, so it is hidden and shown along with
		// its children.
		gameTransforms = thisTransform.Find("Container").GetComponentsInChildren<Transform>();
        animatedManagers = thisTransform.Find("Container").GetComponentsInChildren<AnimatedManager>();
		sensorOne = thisTransform.Find("Sensor One").GetComponent<ZoneSensor>();
		sensorTwo = thisTransform.Find("Sensor Two").GetComponent<ZoneSensor>();
		sensorOne.ZoneEntered += onTriggerEnabler;
		sensorOne.ZoneExited += onTriggerDisabler;
		sensorTwo.ZoneEntered += onTriggerDisabler;
		sensorTwo.ZoneExited += onTriggerEnabler;
        gameObjectList = new List<GameObject>();

        foreach ( Transform t in gameTransforms)
        {
            gameObjectList.Add(t.gameObject);
        }

        // Starts hidden; isEnabled begins true, so this call passes the early return.
        enableChildren(false);
	}

    private void playAnimatedSprites()
    {
        foreach (AnimatedManager am in animatedManagers)
        {
            am.Init();
        }

        initAnimation = true;
    }

    private void enableChildren(bool b)
    {
        if (isEnabled == b) { return; }

        foreach (GameObject go in gameObjectList)
        {
			go.active = b;
        }

        isEnabled = b;
    }

	private void onTriggerEnabler(Collider other, Vector3 position)
	{
        // Events are ignored unless the collider's z is below the position the sensor reports.
        if(other.transform.position.z < position.z)
        {
            enableChildren(true);
            // Runs once; later shows leave the managers untouched.
            if (!initAnimation) { playAnimatedSprites(); }
        }
	}
	
	private void onTriggerDisabler(Collider other, Vector3 position)
	{
        if(other.transform.position.z < position.z)
        {
            enableChildren(false);
        }
	}
}
