/*
 * Registers itself with GameManager on Start, then shows the friend prompt at a given index on its
 * text mesh and commits the change.
 */
using UnityEngine;

public class NotificationManager : MonoBehaviour
{
	public string[] friendsPrompts = { "Your friends are waiting!", "Your friends are thirsty!", "Hurry, your friends need you!", "Last call!" };

	private tk2dTextMesh notificationText;

	void Start()
	{
		GameManager.Notification = this;
		notificationText = GetComponent<tk2dTextMesh>();
	}

	public void ShowFriendsNotification(int index)
	{
		notificationText.text = friendsPrompts[index];
		notificationText.Commit();
	}
}
