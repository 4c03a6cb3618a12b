// Stand-in for Unity's Android bridge: just the package-manager chain, answered from Engine.Installed.
using UnityEngine;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public T Call<T>(string methodName, params object[] args) where T : AndroidJavaObject, new() =>
			methodName != "getLaunchIntentForPackage" || Engine.Installed.Contains((string)args[0]) ? new T() : null;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
	}
}
