/*
 * Plays the main menu as a tapping user would and checks what the last frame drew, the prefs and
 * the log. Play resets the statics that outlive a scene, sends console output into a StringWriter
 * the tests search, then opens the menu scene. Tap waits, finds the button's rectangle among the
 * last frame's draw records and taps its centre. Because all of this is static, the assembly
 * attribute runs tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static StringWriter log;

	// Starts the game at the main menu from prefs of its own, as a new player would.
	public static void Open(params (string key, string value)[] prefs)
	{
		// A fresh temporary file per call: the prefs cache reloads whenever path changes, so each
		// Open starts with only the prefs given here.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetString(key, value);
		MenuManager.isQuit = MenuManager.enterStore = false;
		StatisticsAll.moneyAll = 0;
		Engine.quit = false;
		Console.SetOut(log = new StringWriter());
		Scenes.Open();
	}

	// Waits for the menu to slide in, then taps the button where the frame drew it.
	public static void Tap(string button)
	{
		// 60 frames of 1/30 s; each Step clears drawn, so the lookup below sees only the last of
		// them.
		Scenes.Wait(2);
		// Last takes the latest record of that name and throws if the frame drew none, failing the
		// test.
		var r = Engine.drawn.Last(d => d.name == button).rect;
		// The centre lies inside the half-open bounds Engine.Button checks; a rect at (100, 50,
		// 200, 80) is tapped at (200, 90).
		Engine.Step(Scenes.Frame, r.x + r.width / 2, r.y + r.height / 2);
	}

	public static void Key() => Engine.Step(Scenes.Frame, keyUp: KeyCode.Escape);

	public static bool Drew(string name) => Engine.drawn.Any(d => d.name == name);
}

public class MenuTests
{
	[Fact]
	public void SettingsAreRestoredAtStart()
	{
		Play.Open();
		Assert.True(Scenes.music.enabled);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));

		Play.Open(("MusicOn", "False"), ("SoundOn", "False"));
		Assert.False(Scenes.music.enabled);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void StartLogsTheScreenAndCapsTheStock()
	{
		Play.Open(("RocketAmount", "120"), ("HealthPacks", "150"));
		Assert.Contains("Analytics screen: MainMenu", Play.log.ToString());
		Assert.Equal(99, PlayerPrefs.GetInt("RocketAmount"));
		Assert.Equal(99, PlayerPrefs.GetInt("HealthPacks"));
	}

	[Fact]
	public void SettingsTurnMusicAndSoundOffAndSaveThem()
	{
		Play.Open();
		Play.Tap("settings");
		Play.Tap("music on");
		Assert.False(Scenes.music.enabled);
		// Reads the file itself, so the tap must have saved the prefs, not only set them.
		Assert.Contains("MusicOn=False", File.ReadAllLines(PlayerPrefs.path));
		Play.Tap("sound on");
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("SoundOn=False", File.ReadAllLines(PlayerPrefs.path));
		Play.Tap("settings back");
		Scenes.Wait(0.1f);
		Assert.True(Play.Drew("level select"));
		Assert.False(Play.Drew("music off"));
	}

	[Fact]
	public void AnOpenLevelIsPlayed()
	{
		Play.Open();
		Play.Tap("level select");
		Play.Tap("level 1");
		Play.Tap("play level");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("Activity indicator started", Play.log.ToString());
		Assert.Contains("Ad banner destroyed", Play.log.ToString());
	}

	[Fact]
	public void ALevelStaysLockedUntilLevelStatusReachesIt()
	{
		Play.Open(("LevelStatus", "1"));
		Play.Tap("level select");
		Play.Tap("level 3");
		Assert.True(Play.Drew("locked"));
		Assert.False(Play.Drew("play level"));
		// 0.8 s is 24 frames and 0.3 s 9 more; the locked texture is absent at the first check and
		// back at the second.
		Scenes.Wait(0.8f);
		Assert.False(Play.Drew("locked"));
		Scenes.Wait(0.3f);
		Assert.True(Play.Drew("locked"));

		Play.Tap("level 2");
		Assert.True(Play.Drew("play level"));
		Assert.False(Play.Drew("locked"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreExceptInTheEditor()
	{
		Play.Open();
		Play.Tap("more games");
		Assert.Contains("OpenURL https://", Play.log.ToString());

		// The platform is static, so it is put back before the assert, which could otherwise leave
		// it set for later tests.
		Application.platform = RuntimePlatform.WindowsEditor;
		// Empties the captured log so only the second tap's output is searched.
		Play.log.GetStringBuilder().Clear();
		Play.Tap("more games");
		Application.platform = RuntimePlatform.Android;
		Assert.DoesNotContain("OpenURL", Play.log.ToString());
	}

	[Fact]
	public void TheStoreSellsRocketsAndHealthPacks()
	{
		Play.Open(("MoneyTotal", "350"));
		Play.Tap("store");
		Play.Tap("rockets");
		Play.Tap("buy");
		Play.Tap("health packs");
		Play.Tap("buy");
		Scenes.Wait(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("RocketAmount"));
		Assert.Equal(1, PlayerPrefs.GetInt("HealthPacks"));
		Assert.Equal(0, PlayerPrefs.GetInt("MoneyTotal"));
		Assert.Equal(2, Engine.drawn.Count(d => d.kind == "label" && d.name == "1"));
		Assert.True(Play.Drew("0$"));
		Play.Tap("store back");
		Scenes.Wait(0.1f);
		Assert.True(Play.Drew("store"));
		Assert.False(Play.Drew("buy"));
	}

	[Fact]
	public void TheStoreRefusesAtTheLimitAndForWantOfMoney()
	{
		Play.Open(("MoneyTotal", "200"), ("RocketAmount", "99"));
		Play.Tap("store");
		Play.Tap("rockets");
		Play.Tap("buy");
		Assert.True(Play.Drew("warning1"));
		Assert.Equal(99, PlayerPrefs.GetInt("RocketAmount"));

		Play.Tap("health packs");
		Play.Tap("buy");
		Assert.True(Play.Drew("warning2"));
		Assert.Equal(0, PlayerPrefs.GetInt("HealthPacks"));
		Assert.Equal(200, PlayerPrefs.GetInt("MoneyTotal"));
	}

	[Fact]
	public void TheBackKeyOpensTheQuitDialog()
	{
		Play.Open();
		Play.Key();
		Assert.True(Play.Drew("texQuit"));
		Play.Tap("quit no");
		Scenes.Wait(0.1f);
		Assert.False(Play.Drew("texQuit"));
		Assert.True(Play.Drew("level select"));

		Play.Key();
		Play.Tap("quit yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheBackKeyClosesSettingsAndTheStoreRatherThanQuitting()
	{
		Play.Open();
		Play.Tap("settings");
		Play.Key();
		Assert.False(Play.Drew("music on"));
		Assert.False(Play.Drew("texQuit"));
		Play.Tap("store");
		Play.Key();
		Assert.False(Play.Drew("rockets"));
		Assert.False(Play.Drew("texQuit"));
		Assert.True(Play.Drew("level select"));
	}
}
