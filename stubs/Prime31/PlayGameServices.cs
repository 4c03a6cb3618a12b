// Stand-in for the Play Games plugin: sign-in succeeds on a later frame; the rest prints what it would show.
using UnityEngine;
using System;
using System.Collections.Generic;

public static class GPGManager
{
	public static Action<string> authenticationSucceededEvent;
}

public static class PlayGameServices
{
	static bool signedIn;
	public static readonly HashSet<string> unlocked = new HashSet<string>();

	public static void init(string clientId, bool option1, bool option2, bool option3) => Debug.Log("play games: init");

	public static bool isSignedIn() => signedIn;

	public static void authenticate() => Engine.Later(() =>
	{
		signedIn = true;
		Debug.Log("play games: signed in");
		GPGManager.authenticationSucceededEvent?.Invoke("player");
	});

	/// <summary>
	/// Records the id only in the local set; the real plugin reports it to Play Games.
	/// </summary>
	public static void unlockAchievement(string achievementId, bool showPopup)
	{
		unlocked.Add(achievementId);
		Debug.Log("play games: unlocked " + achievementId);
	}

	public static void showAchievements() => Debug.Log("play games: showing the achievements");

	public static void showLeaderboard(string leaderboardId) => Debug.Log("play games: showing the leaderboard " + leaderboardId);

	internal static void Reset()
	{
		signedIn = false;
		unlocked.Clear();
		GPGManager.authenticationSucceededEvent = null;
	}
}
