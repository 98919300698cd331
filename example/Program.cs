// The start: it does the engine's part and no more. It builds the scenes as the editor would have,
// feeds taps, the back key, time and hits read from standard input, and prints what each frame drew.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public const float Frame = 1f / 30;

	// The menu skin's custom styles, each named for what MenuManager draws with it.
	static readonly string[] styles = ("unused 0,level select,unused 2,unused 3,more games,money,count,unused 7,settings," +
		"quit yes,quit no,music on,music off,sound on,sound off,unused 15,store,rockets,unused 18,health packs,buy," +
		"settings back,level 1,level 2,level 3,level 4,level 5,play level,unused 28,unused 29,unused 30,unused 31,store back").Split(',');

	public static AudioSource music;
	public static CheckDestinationPoints check;
	public static CollisionDetectionFireActivation[] tanks;

	// The game starts at the main menu, scene 0.
	public static void Open()
	{
		Engine.buildScene = Build;
		Application.LoadLevel(0);
		Engine.Step(0);
		Engine.Step(Frame);
	}

	static void Build(int level)
	{
		if (level == 0)
			Menu();
		else
			Level();
	}

	static void Menu()
	{
		var menu = new GameObject("MainMenu");
		music = menu.AddComponent<AudioSource>();
		var manager = menu.AddComponent<MenuManager>();
		manager.music = music;
		foreach (var field in typeof(MenuManager).GetFields().Where(f => f.FieldType == typeof(Texture)))
			field.SetValue(manager, new Texture { name = field.Name });
		manager.guiSkin = new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
		manager.play = new GUIStyle { name = "play" };
		new GameObject("AdCallerObject").AddComponent<AdCallerScript>();
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
	}

	// Not a real level: the plainest scene that holds what the tanks' script needs.
	static void Level()
	{
		check = new GameObject("CheckDestinationPoints").AddComponent<CheckDestinationPoints>();
		var goals = new GameObject("GamePlay").AddComponent<GamePlay>();
		goals.jetCondition = 2;
		goals.apachiCondition = 1;
		tanks = new CollisionDetectionFireActivation[2];
		for (int n = 1; n <= 2; n++)
		{
			var tank = new GameObject("tank " + n) { tag = n == 1 ? "DesTank" : "Tank" };
			tank.AddComponent<Collider>();
			tank.AddComponent<tankAttackcode>();
			var script = tanks[n - 1] = tank.AddComponent<CollisionDetectionFireActivation>();
			script.explosions = Inactive("explosion " + n);
			script.smoke = Inactive("smoke " + n);
			script.building = new GameObject("building " + n);
			script.building.AddComponent<Renderer>().material = new Material { name = "building" };
			script.fired = new Material { name = "fired" };
		}
	}

	static GameObject Inactive(string name)
	{
		var o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Frame); i++)
			Engine.Step(Frame);
	}

	// One frame in which a collider tagged tag enters tank n's trigger, as the physics would while its collider is on.
	public static void Hit(int n, string tag)
	{
		var tank = tanks[n - 1].gameObject;
		Engine.Step(Frame, physics: () =>
		{
			if (tank.collider.enabled)
				tank.SendMessage("OnTriggerEnter", new GameObject(tag) { tag = tag }.AddComponent<Collider>());
		});
	}

	static string OnOff(bool on) => on ? "on" : "off";

	public static string Show()
	{
		if (Application.loadedLevel == 0)
			return string.Concat(Engine.drawn.Select(d => $"{d.kind} {d.name} {d.rect}\n"))
				+ $"music {OnOff(music.enabled)}, volume {AudioListener.volume}";
		return string.Concat(tanks.Select(t => $"{t.gameObject.name}: tag {t.tag}, collider {OnOff(t.gameObject.collider.enabled)}, "
				+ $"attack {OnOff(t.GetComponent<tankAttackcode>().enabled)}, explosion {OnOff(t.explosions.activeSelf)}, "
				+ $"smoke {OnOff(t.smoke.activeSelf)}, building {t.building.renderer.material.name}\n"))
			+ $"moneyAll {StatisticsAll.moneyAll}, tankc {PlayerPrefs.GetInt("tankc")}, gameEnd {check.gameEnd}";
	}
}

static class Program
{
	static void Main()
	{
		Scenes.Open();
		Console.WriteLine(Scenes.Show());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 3 && w[0] == "click" && float.TryParse(w[1], out var x) && float.TryParse(w[2], out var y))
				Engine.Step(Scenes.Frame, x, y);
			else if (w.Length == 2 && w[0] == "key" && w[1] == "Escape")
				Engine.Step(Scenes.Frame, keyUp: KeyCode.Escape);
			else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out var seconds))
				Scenes.Wait(seconds);
			else if (w.Length == 3 && w[0] == "hit" && Application.loadedLevel > 0 && int.TryParse(w[1], out var n) && n is 1 or 2)
				Scenes.Hit(n, w[2]);
			else
			{
				Console.WriteLine("usage: click X Y | key Escape | wait SECONDS | hit N TAG (in a level, N is 1 or 2)");
				continue;
			}
			Console.WriteLine(Scenes.Show());
		}
		// Unity saves the prefs when the player quits.
		PlayerPrefs.Save();
	}
}
