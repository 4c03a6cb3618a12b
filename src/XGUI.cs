using UnityEngine;

/*
 * XGUI provides convenience functions for GUI in the X Framework.
 * All functions in this class are static.
 * It inherits from XGUIAbstract and uses its static variables.
 */
public class XGUI : XGUIAbstract
{
    private static float _interval;

    private XGUI()
    { }

    public static void xLabelFPS()
    { xLabelFPS(1f); }

    public static void xLabelFPS(float interval)
    {
        _interval = interval;
        string label = calculateFPS();
        GUI.Label(new Rect(0, 0, 100, 50), label);
    }

    protected static string calculateFPS()
    {
        // Recomputes only after at least _interval seconds of fixed-step time, otherwise the last
        // value is shown.
        if (XGUIAbstract.timePassed >= _interval)
        {
            // Frames since the last sample divided by elapsed time, e.g. 120 frames over 2 s gives
            // 60.
            float framesPerSecond =
                (Time.frameCount - XGUIAbstract.framesPassed) / XGUIAbstract.timePassed;
            // Stores the frame count as the start of the next sample window.
            XGUIAbstract.framesPassed = Time.frameCount;
            XGUIAbstract.framesPerSecond = framesPerSecond;
            // resets timePassed
            XGUIAbstract.timePassed = 0;
        }
        return XGUIAbstract.framesPerSecond.ToString();
    }
} // class
