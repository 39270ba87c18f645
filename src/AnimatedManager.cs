/*
 * Starts its object's animated sprite playing when Init is called.
 */
using UnityEngine;

public class AnimatedManager : MonoBehaviour
{
	public void Init()
	{
		GetComponent<tk2dAnimatedSprite>().Play();
	}
}
