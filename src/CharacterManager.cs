/*
 * Registers as main character on Start; BeginKill marks it dead and deactivates it.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
	public bool isDead;

	void Start()
	{
		GameManager.MainCharacter = this;
	}

	public void BeginKill()
	{
		isDead = true;
		gameObject.active = false;
	}
}
