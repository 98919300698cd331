/*
 * Plays level 1 from the menu: OpenLevel starts from fresh prefs through Play.Open, asks for level
 * 1 and steps one frame, at whose end the level scene is built. The scene's scripts get Awake and
 * Start at the top of the next frame, ahead of that frame's hit. Tests then feed hits and waits
 * and check the tanks, the prefs and the end flag.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	// Into level 1 as the menu's play button goes there.
	static void OpenLevel(params (string key, string value)[] prefs)
	{
		Play.Open(prefs);
		Application.LoadLevel(1);
		Engine.Step(Scenes.Frame);
	}

	[Fact]
	public void ARocketBlowsUpATank()
	{
		OpenLevel();
		var tank = Scenes.tanks[0];
		Scenes.Hit(1, "Rocket");
		Assert.Equal(1, PlayerPrefs.GetInt("tankc"));
		Assert.Equal(300, StatisticsAll.moneyAll);
		Assert.False(tank.gameObject.collider.enabled);
		Assert.False(tank.GetComponent<tankAttackcode>().enabled);
		Assert.Equal("tower1", tank.tag);
		Assert.True(tank.explosions.activeSelf && tank.smoke.activeSelf);

		// 4.9 s rounds to 147 frames and 0.2 s to 6 more, so the material change is pinned between
		// 4.9 and 5.1 s after the hit.
		Scenes.Wait(4.9f);
		Assert.Equal("building", tank.building.renderer.material.name);
		Scenes.Wait(0.2f);
		Assert.Equal("fired", tank.building.renderer.material.name);
		Scenes.Wait(2.9f);
		Assert.True(tank.explosions.activeSelf);
		Scenes.Wait(0.2f);
		Assert.False(tank.explosions.activeSelf);
	}

	[Fact]
	public void OnlyRocketsCountAndOnlyADesTankPaysOnce()
	{
		OpenLevel();
		Scenes.Hit(1, "Stone");
		Assert.Equal(0, PlayerPrefs.GetInt("tankc"));
		Assert.True(Scenes.tanks[0].gameObject.collider.enabled);
		Assert.Equal("DesTank", Scenes.tanks[0].tag);

		Scenes.Hit(1, "Rocket");
		Scenes.Hit(1, "Rocket");
		Assert.Equal(1, PlayerPrefs.GetInt("tankc"));
		Assert.Equal(300, StatisticsAll.moneyAll);

		Scenes.Hit(2, "Rocket");
		Assert.Equal(2, PlayerPrefs.GetInt("tankc"));
		Assert.Equal(300, StatisticsAll.moneyAll);
	}

	[Fact]
	public void TheLevelEndsWhenItsGoalsAreMet()
	{
		OpenLevel(("jetC", "2"), ("apachi", "1"));
		// 297 frames then 6 more pin gameEnd to about 10 s after the level opens.
		Scenes.Wait(9.9f);
		Assert.False(Scenes.check.gameEnd);
		Scenes.Wait(0.2f);
		Assert.True(Scenes.check.gameEnd);
	}

	[Fact]
	public void TheLevelGoesOnWhileEitherCountDiffers()
	{
		OpenLevel(("jetC", "2"), ("apachi", "0"));
		Scenes.Wait(12);
		Assert.False(Scenes.check.gameEnd);

		// A second OpenLevel uses a new prefs file and rebuilds the scene, so nothing carries
		// over.
		OpenLevel(("jetC", "3"), ("apachi", "1"));
		Scenes.Wait(12);
		Assert.False(Scenes.check.gameEnd);
	}
}
