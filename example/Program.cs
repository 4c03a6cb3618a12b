/*
 * Runs the game from the console. Saved prefs are loaded and three scene builders are registered
 * by name. The scene named by the first argument, or Menu, is then built. After that, each input
 * line becomes a click, a wait, a pause or resume broadcast, an install or a dump of the live
 * objects. At end of input it broadcasts OnApplicationQuit and writes the prefs back; Scenes
 * places each GUITexture in fractions of the screen.
 */
using UnityEngine;
using System;
using System.Linq;

// The engine's host part: builds the scenes, feeds typed input, runs frames.
const string PrefsFile = "playerprefs.txt";
// Loading before any scene is built lets components read saved values already in Awake, which
// AddComponent calls at once.
PlayerPrefs.Load(PrefsFile);
Engine.Levels["Menu"] = () => Scenes.Menu();
Engine.Levels["Store"] = () => Scenes.Store();
Engine.Levels["Level"] = () => Scenes.Level();
// LoadLevel only records the name; the scene is built at the end of the next Frame, hence the call
// below.
Application.LoadLevel(args.Length > 0 ? args[0] : "Menu");
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Empty entries are dropped, so a blank line gives an empty array, a null first word and the
	// null case.
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (w.FirstOrDefault())
	{
		case "click": Engine.Click(float.Parse(w[1]), float.Parse(w[2])); break;
		// wait S runs S / 0.02 frames, rounded: wait 1 runs 50.
		case "wait": Engine.Run(float.Parse(w[1])); break;
		case "pause": Engine.Broadcast("OnApplicationPause", true); break;
		case "resume": Engine.Broadcast("OnApplicationPause", false); break;
		case "install": Engine.Installed.Add(w[1]); break;
		case "show": Scenes.Show(); break;
		case null: break;
		default: Console.WriteLine("commands: click X Y, wait S, pause, resume, install ID, show"); break;
	}
}
// Quit is broadcast before saving so prefs written on quit reach the file.
Engine.Broadcast("OnApplicationQuit");
PlayerPrefs.Save(PrefsFile);

public static class Scenes
{
	public static MainMenu Menu()
	{
		new GameObject("Main Camera").tag = "MainCamera";
		var bar = new GameObject("GplusBar");
		new GameObject("gameConfigs").AddComponent<gameConfigs>();
		// On a second Menu load the new gameConfigs destroys itself in Awake, so this gives the
		// new bar to the instance kept from the first load.
		gameConfigs.mee.GplusBar = bar;
		new GameObject("EnergyCalculator").AddComponent<EnergyCalculator>();
		new GameObject("GSConfig").AddComponent<GSConfig>();
		var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.BG = Texture("BG", 0, 0);
		menu.Play = Texture("Play", 0.4f, 0.45f);
		menu.Settings = Texture("Settings", 0.8f, 0.875f);
		menu.Store = Texture("Store", 0.1f, 0.2f);
		menu.mGames = Texture("mGames", 0.7f, 0.2f);
		menu.Achievement = Texture("Achievement", 0.1f, 0.05f);
		menu.LBoard = Texture("LBoard", 0.3f, 0.05f);
		// 160×100 at (0.4, 0.2) gives a screen rect of x 320–480, y 256–356 on the 800×1280
		// screen.
		new GameObject("DownloadTest").AddComponent<DownloadTest>().downloadtex = Texture("Download", 0.4f, 0.2f, 160, 100);
		return menu;
	}

	public static JStore Store()
	{
		var store = new GameObject("JStore").AddComponent<JStore>();
		// Buttons sit 0.125 of the height apart: btn1 covers y 960–1080, btn6 y 160–280, all x
		// 200–600.
		store.btn1 = Texture("NoAds", 0.25f, 0.75f, 400, 120);
		store.btn2 = Texture("10kCash", 0.25f, 0.625f, 400, 120);
		store.btn3 = Texture("20kCash", 0.25f, 0.5f, 400, 120);
		store.btn4 = Texture("40kCash", 0.25f, 0.375f, 400, 120);
		store.btn5 = Texture("60kCash", 0.25f, 0.25f, 400, 120);
		store.btn6 = Texture("80kCash", 0.25f, 0.125f, 400, 120);
		return store;
	}

	public static GameManager Level()
	{
		var manager = new GameObject("GameManager").AddComponent<GameManager>();
		var crowd = new GameObject("CroudManager").AddComponent<CroudManager>();
		crowd.AllTargets = new[] { Place("Target1", 0, 0), Place("Target2", 20, 0), Place("Target3", 20, 20), Place("Target4", 0, 20) };
		crowd.AllPeople = new[] { Person("Person1", 5, 5), Person("Person2", 15, 5), Person("Person3", 10, 15) };
		var bomber = Person("Bomber", -10, 30);
		bomber.Target = Place("BombSite", 20, 30);
		bomber.gameObject.AddComponent<Exploder>();
		new GameObject("FPS").AddComponent<FPSScript>();
		return manager;
	}

	public static void Show()
	{
		foreach (var o in Engine.Objects.Where(o => o.activeSelf))
		{
			var t = o.GetComponent<GUITexture>();
			Console.WriteLine(t ? $"{o.name}: rect {t.GetScreenRect()} {t.color}{(t.enabled ? "" : " hidden")}" : $"{o.name}: at {o.transform.position}");
		}
		foreach (var label in Engine.Labels) Console.WriteLine("label: " + label);
	}

	/// <summary>
	/// Without a size the inset is zero, so GetScreenRect gives a zero-area rect at the position.
	/// </summary>
	static GUITexture Texture(string name, float x, float y, float width = 0, float height = 0)
	{
		var t = new GameObject(name).AddComponent<GUITexture>();
		t.transform.position = new Vector3(x, y, 0);
		t.pixelInset = new Rect(0, 0, width, height);
		return t;
	}

	static GameObject Place(string name, float x, float z)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	public static Enemy Person(string name, float x, float z)
	{
		var o = Place(name, x, z);
		// Components get Update in the order added, so each frame the agent moves before Enemy
		// sets its next destination.
		o.AddComponent<NavMeshAgent>();
		return o.AddComponent<Enemy>();
	}
}
