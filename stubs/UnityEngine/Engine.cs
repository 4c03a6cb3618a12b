// Stand-in for the Unity engine's player loop, driven by the host (example/, tests/): one scene, one clock.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		public static readonly HashSet<string> Installed = new HashSet<string>();
		public static readonly List<string> Labels = new List<string>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static List<Action> later = new List<Action>();
		internal static string level;
		internal static long ticks;
		internal static bool down, up;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due, rate;
		}

		public static void Reset()
		{
			foreach (var o in Objects.ToArray()) Kill(o, false);
			doomed.Clear(); invokes.Clear(); later.Clear(); Labels.Clear(); Levels.Clear(); Installed.Clear();
			PlayerPrefs.DeleteAll();
			level = null; ticks = 0; down = up = false;
			Time.frameCount = 0;
			GoogleIAB.Reset();
			PlayGameServices.Reset();
		}

		public static void Frame()
		{
			Time.frameCount++;
			var now = later;
			later = new List<Action>();
			foreach (var answer in now) answer();
			// Unlike Unity, where FixedUpdate may run zero or several times a frame, here it runs
			// exactly once, before Update.
			Broadcast("Start", null, c => !c.started && (c.started = true));
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (var i in invokes.ToArray())
				while (invokes.Contains(i) && i.target && i.due <= Time.time + 1e-6) { i.due += i.rate; Call(i.target, i.method, null); }
			Labels.Clear();
			// OnGUI runs once per frame here; Unity calls it for each GUI event, often several
			// times a frame.
			Broadcast("OnGUI");
			foreach (var o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (level != null)
			{
				var name = level;
				level = null;
				if (Levels.TryGetValue(name, out var build))
				{
					foreach (var o in Objects.ToArray()) if (!o.kept) Kill(o);
					build();
				}
				else Debug.Log("no scene named " + name);
			}
			ticks++;
			down = up = false;
		}

		public static void Run(float seconds)
		{
			for (var n = Mathf.RoundToInt(seconds / Time.fixedDeltaTime); n > 0; n--) Frame();
		}

		// A press, then a release, at one pixel, y counted from the bottom.
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			down = true;
			Frame();
			up = true;
			Frame();
		}

		public static void Broadcast(string message, object arg = null, Func<Component, bool> when = null)
		{
			foreach (var o in Objects.ToArray())
				foreach (var c in o.components.ToArray())
					if (o && o.activeSelf && Enabled(c) && (when == null || when(c))) Call(c, message, arg);
		}

		internal static void Send(GameObject o, string message, object arg, bool needsReceiver)
		{
			var received = false;
			foreach (var c in o.components.ToArray())
				if (Enabled(c)) received |= Call(c, message, arg);
			if (!received && needsReceiver) Debug.Log("SendMessage " + message + " has no receiver!");
		}

		internal static bool Call(Component c, string message, object arg)
		{
			var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			return true;
		}

		internal static void Kill(Object target, bool notify = true)
		{
			var o = (GameObject)target;
			if (!o) return;
			// Only OnDisable is sent; Unity also calls OnDestroy on a destroyed object's
			// components, which this stub never does.
			if (notify && o.activeSelf) Send(o, "OnDisable", null, false);
			foreach (var c in o.components) c.destroyed = true;
			o.destroyed = true;
			Objects.Remove(o);
		}

		internal static void Later(Action answer) => later.Add(answer);

		static bool Enabled(Component c) => !(c is Behaviour b) || b.enabled;
	}
}
