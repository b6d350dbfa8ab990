/*
 * Covers a run from start to payout by driving the scene with Game.Do lines: charging and aiming
 * the cannon, flight and the HUD, sky colour by height, the scrolling world, the run's end and
 * money, restart, pause, mute, sounds and saved defaults. Several expectations subtract 20 / 60
 * from YSpeed, the single gravity step the tests expect to have happened between an action and the
 * read.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : SceneTest
{
	[Fact]
	public void StartSetsTheSceneUp()
	{
		Game.Start();
		// Cleared saves give a high score of 0.
		Assert.Equal("Max Distance: 0", TextOf("HighScore"));
		Assert.Equal(1, Saved("GunLevel"));
		Assert.True(Find<AudioSource>("Music").isPlaying);
		// Both the Music object and the canvas's background music must be playing after start.
		Assert.True(Canvas.BGMusic.isPlaying);
	}

	[Fact]
	public void HoldingChargesAndAimsTheCannonAndReleasingShoots()
	{
		Game.Start();
		Do("hold 500 500", "wait 0.5");
		var cannon = Find<FirstShoot>("Cannon");
		// The slider shows the strength charged so far, and the barrel is expected tilted between
		// 0.1 and 5 degrees.
		Assert.Equal(cannon.ActualStrength, Find<Slider>("StrengthSlider").value);
		Assert.InRange(Find<Transform>("CannonBarrel").localEulerAngles.z, 0.1f, 5f);
		float strength = cannon.ActualStrength;
		Do("release");
		// The launch speed expected for a hold at (500, 500): 10 plus sin 45° × (strength + 30) ×
		// 0.28 on both axes; with strength 0 that is 10 + 0.7071 × 30 × 0.28 ≈ 15.94.
		float speed = 10 + Mathf.Sin(45 * Mathf.Deg2Rad) * (strength + 30) * 28 / 100;
		Assert.Equal(speed, Player.XSpeed, 3);
		Assert.Equal(speed - 20 / 60f, Player.YSpeed, 3);
	}

	[Theory]
	[InlineData(100, 1000, 70)]
	[InlineData(1000, 100, 20)]
	public void TheLaunchAngleIsClampedTo20And70(int x, int y, float degrees)
	{
		Game.Start();
		Launch(x, y);
		// Removing the base 10 from both speeds and undoing one gravity step on YSpeed leaves the
		// launch vector, whose atan2 is the angle.
		float along = Player.XSpeed - 10, up = Player.YSpeed + 20 / 60f - 10;
		Assert.Equal(degrees, Mathf.Atan2(up, along) * Mathf.Rad2Deg, 2);
	}

	[Fact]
	public void FlightMovesThePlayerAndTheHudCameraAndSpriteFollow()
	{
		Game.Start();
		Launch();
		Do("wait 1");
		var p = Player;
		float y = p.transform.position.y;
		Assert.True(p.Distance > 20);
		// Still rising after 1 s, so the current height is also the highest so far.
		Assert.Equal(y, p.MaxHeight);
		// The distance label lags one frame: the distance less XSpeed / 60, rounded.
		Assert.Equal("Distance: " + Mathf.Round(p.Distance - p.XSpeed / 60), TextOf("Distance"));
		Assert.Equal("FPS: 61", TextOf("FPS"));
		var camera = Find<CameraFollower>("Main Camera");
		Assert.True(camera.Shaker > 0);
		// The camera sits 2 above the player, within the current shake either way.
		Assert.InRange(camera.transform.position.y - (y + 2), -camera.Shaker, camera.Shaker);
		Assert.NotEqual(0, Find<Transform>("PlayerSprite").localEulerAngles.z);
	}

	[Theory]
	[InlineData(1, 0.984f, 0.905f, 0.537f, 1)]
	[InlineData(294, 0.934f, 0.805f, 0.537f, 1)]
	[InlineData(756, 0.734f, 0.605f, 0.512f, 1)]
	[InlineData(1176, 0.300f, 0.250f, 0.250f, 1)]
	[InlineData(1500, 0, 0, 0, 0)]
	public void TheSkyColourFollowsTheHeightBands(float height, float r, float g, float b, float a)
	{
		Game.Start();
		Player.transform.position = new Vector3(0, height, 0);
		Do("wait 0.02");
		var sky = Find<Camera>("Main Camera").backgroundColor;
		// Each channel is rounded to three decimals before comparing, as the expected values are.
		Assert.Equal(new[] { r, g, b, a }, new[] { sky.r, sky.g, sky.b, sky.a }.Select(c => (float)System.Math.Round(c, 3)));
	}

	[Fact]
	public void TheWorldScrollsReplicatesSpawnsAndDrifts()
	{
		Game.Start();
		Do("wait 1");
		// The hint panel must move even before launch.
		Assert.NotEqual(0, Find<Transform>("HoldNReleasePanel").localPosition.x);
		// A map object near the start, taken before launch; after 8 s of flight it must have been
		// destroyed.
		var near = Host.scene.First(g => g.GetComponent<MapObject>() && g.transform.position.x < 20);
		Launch();
		Do("wait 8");
		Assert.False(near);
		Assert.Null(GameObject.Find("GroundTile(Clone)"));
		Assert.NotNull(GameObject.Find("Background"));
		var skies = Find<ScrollingBackgrounds>("Backgrounds");
		// The background strip must reach 0 to 20 beyond the player's distance, and its two halves
		// sit 20 apart.
		Assert.InRange(skies.Length - Player.Distance, 0, 20);
		Assert.True(skies.Length > 60);
		Assert.Equal(20, Mathf.Abs(skies.BG1.localPosition.x - skies.BG2.localPosition.x));
		Assert.True(Find<Summoner>("Summoner").Every500Updater > 100);
		Assert.True(Find<Summoner2>("Summoner2").SummonRangeCounter > 100);
		var particles = Find<ParticleSystem>("Particles");
		// Fifty particles, and the system near x = 20.
		Assert.Equal(50, particles.particleCount);
		Assert.InRange(particles.transform.position.x, 19, 21);
		var shell = Find<CameraUI>("Main Camera").Shells[0].transform.localPosition;
		// The first HUD shell drifts slightly off −8.3 but stays within 0.1 of it.
		Assert.NotEqual(-8.3f, shell.x);
		Assert.InRange(shell.x, -8.4f, -8.2f);
	}

	[Fact]
	public void RestingOnTheGroundEndsTheRunAndPaysOut()
	{
		Game.Start();
		Launch();
		// Forty seconds are enough for the player to come to rest and the run to end.
		Do("wait 40");
		var p = Player;
		int gathered = p.GatheredMoney, distance = Mathf.RoundToInt(p.Distance);
		Assert.Equal(0, p.XSpeed);
		Assert.Equal("+ " + gathered + "$", TextOf("GatheredMoney"));
		Assert.Equal("+ " + distance + "$", TextOf("DistanceMoney"));
		// The payout is gathered coins plus rounded distance, e.g. 30 coins and 250 distance save
		// 280.
		Assert.Equal(gathered + distance, Saved("Money"));
		Assert.Equal(Saved("Money") + "$", TextOf("TotalMoney"));
		Assert.Equal(distance, Saved("HighScore"));
	}

	[Fact]
	public void RestartReloadsTheSceneAndKeepsOneMusic()
	{
		Game.Start();
		Launch();
		// UpdateMoneyAndRestart reloads the scene, so the new player starts at distance 0 with the
		// saved high score shown.
		Do("wait 40", "click GameOvera UpdateMoneyAndRestart", "wait 0.1");
		Assert.Equal(0, Player.Distance);
		Assert.Equal("Max Distance: " + Saved("HighScore"), TextOf("HighScore"));
		Do("key R", "wait 0.1");
		// After a second reload by R, exactly one Music object may exist, and it keeps playing.
		Assert.Single(Host.scene, g => g.name == "Music");
		Assert.True(Find<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void PauseFreezesTheRunAndResumeGoesOn()
	{
		Game.Start();
		Launch();
		Do("wait 0.5");
		var (x, y, distance) = (Player.XSpeed, Player.YSpeed, Player.Distance);
		// One second of pause must change nothing; every HUD shell is hidden.
		Do("click GameOvera ToPause", "wait 1");
		Assert.Equal(distance, Player.Distance);
		Assert.NotNull(GameObject.Find("PausePanel"));
		Assert.All(Canvas.Shells, s => Assert.False(s.activeSelf));
		Do("click GameOvera BackFromPause");
		Assert.Equal(x, Player.XSpeed);
		// After resuming, one step has run: XSpeed is unchanged and YSpeed has lost one gravity
		// step.
		Assert.Equal(y - 20 / 60f, Player.YSpeed, 3);
		Assert.True(Player.Distance > distance);
		Assert.All(Canvas.Shells, s => Assert.True(s.activeSelf));
	}

	[Fact]
	public void MuteAndUnmuteTurnTheSoundOffAndOn()
	{
		Game.Start();
		var button = Find<Image>("MuteButton");
		Assert.Equal(1, AudioListener.volume);
		// Mute sets the listener volume to 0 and saves MuteUnmute as 0; the button then shows the
		// Mute sprite.
		Do("click GameOvera MuteUnmute");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Saved("MuteUnmute"));
		Assert.Equal("Mute", button.sprite.name);
		Do("click GameOvera MuteUnmute");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("Unmute", button.sprite.name);
	}

	[Fact]
	public void SoundsPlayByCodeAndTheJetpackFadesOut()
	{
		Game.Start();
		var music = Find<MusicController>("MusicController");
		// Codes 1 to 8 start the seven listed sources plus the jetpack; with seed 1 the HitDown
		// pitch must land between 0.8 and 1.
		for (int i = 1; i <= 8; i++) music.PlaySound(i);
		Assert.All(new[] { music.SnowballHit, music.MoneyGet, music.CannonShot, music.HitDown, music.Trampoline, music.HOHOHO, music.NukeSmall }, s => Assert.True(s.isPlaying));
		Assert.InRange(music.HitDown.pitch, 0.8f, 1f);
		Do("wait 5");
		Assert.True(music.JetPack.isPlaying);
		// At 5 s the jetpack sound is still playing but faded to about a tenth, and by 6.1 s it
		// has stopped.
		Assert.InRange(music.JetPack.volume, 0.09f, 0.12f);
		Do("wait 1.1");
		Assert.False(music.JetPack.isPlaying);
	}

	[Fact]
	public void SavedDefaultsAreSetOnceAndKeepExistingValues()
	{
		PlayerPrefs.SetInt("Money", 123);
		PlayerPrefs.SetInt("GunLevel", 5);
		Game.Start();
		// Money and GunLevel keep the values saved before start; the other keys get their
		// defaults.
		Assert.Equal(new[] { 123, 5, 3, 1, 1, 1, 0, 0, 0 },
			new[] { "Money", "GunLevel", "BombAmount", "BombPower", "ExtraCoins", "MuteUnmute", "JetPack", "Nuke", "HighScore" }.Select(Saved));
		// GetInt returns 0 for a missing key too, so HasKey is what shows that HighScore was
		// written.
		Assert.True(PlayerPrefs.HasKey("HighScore"));
	}
}
