using UnityEngine;

/*
 * FPS Script to calculate FPS
 */
public class FPSScript : MonoBehaviour
{
	public void OnGUI()
	{
		XGUI.xLabelFPS();
	}
	
	public void FixedUpdate()
	{
        // Any nonzero assignment adds one fixedDeltaTime instead of storing the value.
        XGUIAbstract.timePassed++;
	}
}
