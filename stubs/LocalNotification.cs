// Stand-in for the local-notification plugin: prints the notification it would schedule.
using UnityEngine;

public static class LocalNotification
{
	public static void SendNotification(int id, long delay, string title, string message, Color32 color, bool sound, bool vibrate, bool lights, string icon) =>
		Debug.Log("notification " + id + " in " + delay + " s: " + title + " / " + message);
}
