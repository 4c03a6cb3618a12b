/*
 * Holds one static flag and no behaviour.
 */
using UnityEngine;

public class WebViewTest : MonoBehaviour {

	public static bool ismoreGamesShowing;
}
