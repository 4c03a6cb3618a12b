/*
 * Stores axis values by name in one static dictionary shared by all callers; an axis never set
 * reads as 0, since it is added with 0.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * Handles all axis values
 */
public static class CustomInput
{
	private static Dictionary<string, float> inputs = new Dictionary<string, float>();
	
	public static float GetAxis(string _axis)
	{
		if (!inputs.ContainsKey(_axis)) { inputs.Add (_axis, 0); }
		return inputs[_axis];
	}
	
	public static void SetAxis(string _axis, float _value)
	{
		if (!inputs.ContainsKey(_axis)) { inputs.Add (_axis, 0); }
		inputs[_axis] = _value;
	}
}
