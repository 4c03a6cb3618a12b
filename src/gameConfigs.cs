/*
 * Keeps one instance alive across scene loads in the static mee. It shows an interstitial on the
 * Menu page unless the NoAdsDone pref is exactly "true", hides the bar object it holds, and opens
 * a store search link.
 */
using UnityEngine;

public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public static bool ForMobile = true;
	public static string NoAdsDone = "NoAdsDone";
	public static string MENU_page = "Menu";

	public GameObject GplusBar;

	void Awake () {//only one instance possible. Other copies are deleted
		if (mee) {
			DestroyImmediate(gameObject);
		}
		else {
			DontDestroyOnLoad(gameObject);
			mee = this;
		}
	}

	public void runActions (string page) {
		if (page == MENU_page && PlayerPrefs.GetString(NoAdsDone) != "true") {
			AdNetwork.ShowInterstitial();
		}
	}

	public void hideGplusBar () {
		GplusBar.SetActive(false);
	}

	public static void moreGames () {
		Application.OpenURL("market://search?q=com.daldalor");
	}
}
