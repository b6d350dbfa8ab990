/*
 * Checks the in-flight boosts by driving the scene with Game.Do command lines and reading the
 * player's speeds, ammo and HUD objects: snowball shots, a bought jetpack and nuke, coins scaled
 * by ExtraCoins, ammo pickups, boosts on a falling player and the ground bounce. Each test runs on
 * the base class's cleared saves unless it writes saves before Game.Start, which the scene reads
 * as it starts.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoostTests : SceneTest
{
	[Fact]
	public void ASnowballBoostsUsesAShellAndHidesTheTapHint()
	{
		Game.Start();
		Launch();
		// After 1.1 s of flight the tap hint must be showing; the first Space then has to remove
		// it.
		Do("wait 1.1");
		Assert.NotNull(GameObject.Find("TapSnowballPanel"));
		float x = Player.XSpeed;
		Do("key Space");
		Assert.Null(GameObject.Find("TapSnowballPanel"));
		// The saved default of three shells minus one shot leaves 2.
		Assert.Equal(2, Player.ShootAmount);
		Assert.Equal(x + 2.6f, Player.XSpeed, 3);
		var shells = Find<CameraUI>("Main Camera");
		Assert.Equal(2, shells.Shells.Count);
		// The first BeforeShells entry is expected dimmed to alpha 0.3 once a shell is spent.
		Assert.Equal(0.3f, shells.BeforeShells[0].GetComponent<SpriteRenderer>().color.a);
		// Calls BombShootUp on the Player object by name, which spends a second shell: 2 − 1 = 1.
		Do("click Player BombShootUp");
		Assert.Equal(1, Player.ShootAmount);
	}

	[Fact]
	public void WithNoSnowballsLeftATapDoesNothing()
	{
		Game.Start();
		// Three taps use up the default three shells, so the fourth must change neither the count
		// nor either speed.
		Do("key Space", "key Space", "key Space");
		float x = Player.XSpeed, y = Player.YSpeed;
		Do("key Space");
		Assert.Equal(0, Player.ShootAmount);
		Assert.Equal((x, y), (Player.XSpeed, Player.YSpeed));
	}

	[Fact]
	public void BoughtJetpackAndNukeWorkOncePerRun()
	{
		// Set before Game.Start because the buttons only appear for saves present when the scene
		// starts, as the next test shows.
		PlayerPrefs.SetInt("JetPack", 1);
		PlayerPrefs.SetInt("Nuke", 1);
		Game.Start();
		Launch();
		float x = Player.XSpeed;
		Do("click Player ActivateNuke");
		// The nuke adds 40 / 1.3 ≈ 30.769 to XSpeed, compared to three decimals.
		Assert.Equal(x + 40 / 1.3f, Player.XSpeed, 3);
		Do("click Player ActivateJetPack");
		Assert.True(Player.JetPackIsActive);
		Assert.NotNull(GameObject.Find("JetPackSprite"));
		// Both buttons are pressed a second time, so the console must show the refusal once for
		// each.
		var again = Printed(() => Do("click Player ActivateJetPack", "click Player ActivateNuke"));
		Assert.Equal(2, Regex.Matches(again, "cannot be pressed now").Count);
		Assert.Equal(0.3f, Find<Image>("JetPackButton").color.a);
		// 6.1 s runs past the jetpack's run, after which the flag and its sprite must both be
		// gone.
		Do("wait 6.1");
		Assert.False(Player.JetPackIsActive);
		Assert.Null(GameObject.Find("JetPackSprite"));
	}

	[Fact]
	public void NotBoughtJetpackAndNukeStayHidden()
	{
		Game.Start();
		Assert.Null(GameObject.Find("JetPackButton"));
		Assert.Null(GameObject.Find("NukeButton"));
	}

	[Fact]
	public void ACoinPaysTimesExtraCoinsWithAFloatingText()
	{
		PlayerPrefs.SetInt("ExtraCoins", 2);
		Game.Start();
		Drop(0);
		Do("wait 0.02");
		// 20 = a coin's 10 times the saved ExtraCoins of 2.
		Assert.Equal(20, Player.GatheredMoney);
		Assert.Equal("20 !", TextOf("MoneyText(Clone)"));
		// After 2.6 s the floating text must be gone from the printed scene.
		Do("wait 2.6");
		Assert.DoesNotContain("MoneyText", Printed(() => Do("show")));
	}

	[Fact]
	public void ExtraAmmoRefillsUpToBombAmountAndEveryShellIsHiddenOnPause()
	{
		Game.Start();
		Drop(9);
		Do("wait 0.02");
		// The first pickup comes with all three shells still loaded and must not raise the count
		// past BombAmount.
		Assert.Equal(3, Player.ShootAmount);
		Assert.Equal(new Color(1, 1, 0, 1), Find<Text>("MoneyText(Clone)").color);
		// Spends one shell (3 → 2), so the second pickup has to refill to 3 again.
		Do("key Space");
		Drop(9);
		Do("wait 0.02");
		Assert.Equal(3, Player.ShootAmount);
		var shells = Find<CameraUI>("Main Camera").Shells;
		Assert.Equal(3, shells.Count);
		// The canvas holds every new shell, so that pausing hides them all.
		Assert.Equal(shells, Canvas.Shells);
		Do("click GameOvera ToPause");
		Assert.All(shells, s => Assert.False(s.activeSelf));
	}

	// A falling player is flipped up before each boost is added.
	[Theory]
	[InlineData("snowball", 2.6f, 12)]
	[InlineData("balloon", 5, 35)]
	[InlineData("nuke", 40 / 1.3f, 60)]
	public void BoostsSendAFallingPlayerUp(string boost, float x, float y)
	{
		// Saved for every case so that the nuke button exists in the nuke case.
		PlayerPrefs.SetInt("Nuke", 1);
		Game.Start();
		Player.YSpeed = -10;
		if (boost == "snowball") Do("key Space");
		if (boost == "balloon") { Drop(5); Do("wait 0.02"); }
		if (boost == "nuke") Do("click Player ActivateNuke");
		Assert.Equal((x, y), (Player.XSpeed, Player.YSpeed));
	}

	[Theory]
	[InlineData(false, -10, 10, 7, 7)]
	[InlineData(true, -10, 10, 6, 6)]
	[InlineData(false, -1, 10, 0.35f, 3.5f)]
	public void TheGroundBouncesBackLessAfterACrashAndHalvesNearRest(bool crashed, float y, float x, float bouncedY, float bouncedX)
	{
		Game.Start();
		var p = Player;
		p.Crashed = crashed;
		// Height 0.2 is low enough that the next step is expected to bounce off the ground.
		p.transform.position = new Vector3(0, 0.2f, 0);
		(p.XSpeed, p.YSpeed) = (x, y);
		Do("wait 0.02");
		Assert.Equal(bouncedY, p.YSpeed, 4);
		Assert.Equal(bouncedX, p.XSpeed, 4);
	}
}
