using UnityEngine;

/*
 * XGUIAbstract provides essential variables
 * and functions for classes of the X Framework.
 * It manages static values.
 */
public abstract class XGUIAbstract
{
    private static float? _fixedDeltaTime;
    protected static float fixedDeltaTime
    {
        get
        {
            // Caches Time.fixedDeltaTime on first read, so later changes to it are ignored.
            if (!_fixedDeltaTime.HasValue)
            {
                _fixedDeltaTime = Time.fixedDeltaTime;
            }
            return _fixedDeltaTime.Value;
        }
    }

    private static float _timePassed = 0;
    public static float timePassed
    {
        get
        {
            return _timePassed;
        }
        set
        {
            // Assigning 0 resets the counter; any other value adds one fixed step, whatever the
            // value.
            _timePassed = (value == 0 ? 0 : _timePassed + fixedDeltaTime);
        }
    }
    protected static float framesPerSecond;
    protected static int framesPassed;
} // class
