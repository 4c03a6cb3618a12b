// Stand-in for Unity's screen, clock, input, saved prefs, application, log, GUI and resources.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 800, height = 1280;
		public static bool fullScreen;
	}

	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime => 0.02f;
		/// <summary>
		/// Game time here advances exactly 0.02 s per Engine.Frame, whatever the real elapsed time;
		/// Unity's Time.time follows real frame durations.
		/// </summary>
		public static float time => (float)(Engine.ticks * 0.02);
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.down;

		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.up;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static int GetInt(string key) => int.TryParse(GetString(key), out var v) ? v : 0;

		public static void SetInt(string key, int value) => prefs[key] = value.ToString();

		public static string GetString(string key) => prefs.TryGetValue(key, out var v) ? v : "";

		public static void SetString(string key, string value) => prefs[key] = value;

		public static bool HasKey(string key) => prefs.ContainsKey(key);

		public static void DeleteAll() => prefs.Clear();

		// The host's plain text file: one key=value a line.
		public static void Load(string path)
		{
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var kv = line.Split('=', 2);
				if (kv.Length == 2) prefs[kv[0]] = kv[1];
			}
		}

		public static void Save(string path) => File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.level = name;

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) => Engine.Labels.Add(text);
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			// Any matching file gives an AudioClip here, whatever its kind; Unity returns the
			// asset's own type.
			return Directory.Exists(dir) && Directory.GetFiles(dir, path + ".*").Length > 0 ? new AudioClip { name = path } : null;
		}
	}
}
