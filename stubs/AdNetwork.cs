// Stand-in for the ad network's plugin: prints the ad it would show.
using UnityEngine;

public static class AdNetwork
{
	public static void ShowInterstitial() => Debug.Log("ad: full-screen interstitial");
}
