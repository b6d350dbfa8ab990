using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds scene 0 with the objects and inspector values that the scripts
/// look up, runs the frames at 60 a second and turns typed lines into touches, keys and clicks.
/// </summary>
public static class Game
{
	public const string Help = "Commands: hold X Y | release | key Space|R | click OBJECT METHOD [NUMBER] | wait SECONDS | show | quit";

	// The UI object through which a click reaches OBJECT.METHOD; it must be there, shown and pressable.
	static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
	static readonly Sprite Blank = new Sprite { name = "Blank" };

	public static void Main()
	{
		Start();
		Console.WriteLine(Help);
		string line;
		while ((line = Console.ReadLine()) != null && Do(line)) { }
	}

	// An empty scene, scene 0 loaded into it, and its first frame.
	public static void Start()
	{
		Host.Clear();
		SceneManager.builders.Clear();
		SceneManager.builders.Add(Build);
		SceneManager.LoadScene(0);
		Host.Frame(0);
		Frame();
	}

	/// <summary>hold, release, key and click run one frame each; false on quit.</summary>
	public static bool Do(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length > 0 ? w[0] : "")
		{
			case "hold" when w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y):
				Input.touches.Clear();
				Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
				Frame();
				break;
			case "release" when Input.touchCount > 0:
				Input.touches[0] = new Touch { phase = TouchPhase.Ended, position = Input.touches[0].position };
				Frame();
				Input.touches.Clear();
				break;
			case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
				Input.keysDown.Add(key);
				Frame();
				Input.keysDown.Clear();
				break;
			case "click" when w.Length == 3 || w.Length == 4:
				Click(w[1], w[2], w.Length == 4 ? w[3] : null);
				Frame();
				break;
			case "wait" when w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
				break;
			case "show":
				foreach (var g in Host.scene.ToArray())
					if (g.activeInHierarchy && g.GetComponent<Text>() is Text text && text.enabled && text.color.a > 0)
						Console.WriteLine(g.name + ": " + text.text);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine(Help);
				break;
		}
		return true;
	}

	// A held finger is Stationary after its first frame.
	static void Frame()
	{
		Host.Frame(1 / 60f);
		if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
			Input.touches[0] = new Touch { phase = TouchPhase.Stationary, position = Input.touches[0].position };
	}

	static void Click(string target, string method, string number)
	{
		if (buttons.TryGetValue(target + "." + method, out var b) && b
			&& !(b.activeInHierarchy && (b.GetComponent<Button>() is Button button ? button.interactable : (bool)b.GetComponent<EventTrigger>())))
			Console.WriteLine(b.name + " cannot be pressed now");
		else if (!(GameObject.Find(target) is GameObject g && g.SendMessage(method, number)))
			Console.WriteLine("No " + target + " with " + method + " in the scene");
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.SetParent(parent.transform);
		g.transform.localPosition = new Vector3(x, y, 0);
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	static GameObject Press(string name, GameObject parent, string target, string method, bool trigger = false, bool active = true)
	{
		var b = Make(name, parent, active: active);
		b.AddComponent<Image>().sprite = Blank;
		if (trigger) b.AddComponent<EventTrigger>();
		else b.AddComponent<Button>();
		buttons[target + "." + method] = b;
		return b;
	}

	static GameObject Art(string name, GameObject parent = null, bool active = true)
	{
		var g = Make(name, parent, active: active);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	// Scenery that scrolls with the player's speed; pickups are tagged and have a box.
	static GameObject Scenery(string name, string tag = "Untagged")
	{
		var g = Art(name);
		g.tag = tag;
		g.AddComponent<MapObject>();
		if (tag != "Untagged") g.AddComponent<BoxCollider2D>();
		return Host.Prefab(g);
	}

	static AudioSource Sound(GameObject g) => g.AddComponent<AudioSource>();

	/// <summary>Scene 0.</summary>
	public static void Build()
	{
		buttons.Clear();
		Make("PrefsInitializer").AddComponent<PrefsInitializer>();

		var music = Make("Music");
		Sound(music);
		music.AddComponent<DontDestoyOnLoad>();

		var sounds = Make("MusicController").AddComponent<MusicController>();
		sounds.SnowballHit = Sound(sounds.gameObject);
		sounds.MoneyGet = Sound(sounds.gameObject);
		sounds.CannonShot = Sound(sounds.gameObject);
		sounds.JetPack = Sound(sounds.gameObject);
		sounds.HitDown = Sound(sounds.gameObject);
		sounds.Trampoline = Sound(sounds.gameObject);
		sounds.HOHOHO = Sound(sounds.gameObject);
		sounds.NukeSmall = Sound(sounds.gameObject);

		// The player waits in the cannon above the ground, whose top is at 0.
		var ground = Make("Ground", x: 0, y: -0.5f, tag: "Ground");
		ground.AddComponent<BoxCollider2D>().size = new Vector2(100000, 1);

		var player = Make("Player", x: 0, y: 1);
		var pc = player.AddComponent<PlayerController>();
		player.AddComponent<BGScroll>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		pc.GravityScale = -20;
		pc.PlayerSprite = Art("PlayerSprite", player);
		var rotator = pc.PlayerSprite.AddComponent<Rotator>();
		rotator.RotateSpeed = 180;
		rotator.LerpT = 5;
		pc.JetPackSprite = Art("JetPackSprite", player, active: false);
		pc.SnowFX = Make("SnowFX", player, active: false);
		pc.CandyFX = Make("CandyFX", player, active: false);

		var shell = Art("Shell");
		shell.AddComponent<WiggleWiggle>();
		pc.ShellToShoot = Host.Prefab(shell);

		var particles = Make("Particles");
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<LerpToTarget>().Target = player.transform;
		pc.ShootParticles = particles;

		var canvas = Make("GameOvera");
		var cc = canvas.AddComponent<CanvasController>();
		cc.Shells = new List<GameObject>();
		cc.BGMusic = Sound(canvas);
		cc.Mute = new Sprite { name = "Mute" };
		cc.Unmute = new Sprite { name = "Unmute" };
		cc.MuteUnmuteB = Press("MuteButton", canvas, "GameOvera", "MuteUnmute");

		var camera = Make("Main Camera", x: 0, y: 0);
		camera.AddComponent<Camera>();
		var follower = camera.AddComponent<CameraFollower>();
		follower.Target = player;
		follower.MaxShaker = 0.2f;
		follower.XOffset = 6;
		follower.YOffset = 2;
		var cameraUI = camera.AddComponent<CameraUI>();
		cameraUI.Shell = pc.ShellToShoot;
		cameraUI.Shells = new List<GameObject>();
		cameraUI.BeforeShells = new List<GameObject>();
		cameraUI.GameOvera = canvas;
		pc.MainCamera = camera;

		// The HUD.
		var hud = cc.DefaultPanel = pc.DefaultUIPanel = Make("DefaultPanel", canvas);
		var texts = hud.AddComponent<TextUpdater>();
		texts.Distance = Label("Distance", hud);
		texts.Height = Label("Height", hud);
		texts.MHeight = Label("MaxHeight", hud);
		texts.LEA = Label("Angle", hud);
		texts.HighScore = Label("HighScore", hud);
		var fps = Make("FPS", hud).AddComponent<FPSCounter>();
		fps.TheFPSText = fps.gameObject.AddComponent<Text>();
		var moneyText = Label("MoneyText", canvas);
		moneyText.gameObject.AddComponent<UIMoneyGoUp>();
		pc.MoneyText = Host.Prefab(moneyText.gameObject);
		Press("SnowballButton", hud, "Player", "BombShootUp");
		Press("PauseButton", hud, "GameOvera", "ToPause");
		pc.JetPackButton = Press("JetPackButton", hud, "Player", "ActivateJetPack", trigger: true, active: false);
		pc.NukeButton = Press("NukeButton", hud, "Player", "ActivateNuke", trigger: true, active: false);
		var tap = Label("TapSnowballPanel", hud);
		tap.text = "Tap for a snowball!";
		pc.TapSnowballPanel = tap.gameObject;
		var hold = Label("HoldNReleasePanel", hud);
		hold.text = "Hold and release to shoot";
		hold.gameObject.AddComponent<UIWiggleWiggle>();

		var cannon = Make("Cannon", x: 0, y: 1).AddComponent<FirstShoot>();
		cannon.LerpT = 2;
		cannon.StrSlider = Make("StrengthSlider", hud);
		cannon.StrSlider.AddComponent<Slider>();
		cannon.Fill = Make("Fill", cannon.StrSlider);
		cannon.Fill.AddComponent<Image>();
		cannon.CannonLooker = Art("CannonBarrel", cannon.gameObject);
		cannon.ClownHead = Art("ClownHead", cannon.gameObject);
		cannon.PlayerSprite = pc.PlayerSprite;
		cannon.HoldNReleasePanel = hold.gameObject;

		// The end panel, with the rating stars.
		var end = cc.EndPanel = Make("EndPanel", canvas, active: false);
		cc.GatheredMoney = Label("GatheredMoney", end);
		cc.DistanceMoney = Label("DistanceMoney", end);
		cc.TotalMoney = Label("TotalMoney", end);
		Press("RestartButton", end, "GameOvera", "UpdateMoneyAndRestart");
		Press("ShopButton", end, "GameOvera", "OpenShop");
		Press("RewardedAdButton", end, "UnityAds", "ShowRewardedAd");
		var rate = Make("RateUs", end).AddComponent<RateUs>();
		rate.onn = new Sprite { name = "StarOn" };
		rate.off = new Sprite { name = "StarOff" };
		rate.stars = new Image[5];
		for (int i = 0; i < 5; i++)
			(rate.stars[i] = Make("Star" + (i + 1), rate.gameObject).AddComponent<Image>()).sprite = rate.off;

		var pause = cc.PausePanel = Make("PausePanel", canvas, active: false);
		Label("Paused", pause).text = "Paused";
		Press("ResumeButton", pause, "GameOvera", "BackFromPause");

		// The shop: six lines of level, price and button, the total, and the in-app purchases.
		var shop = cc.ShopPanel = Make("ShopPanel", canvas, active: false);
		var sc = Make("ShopController").AddComponent<ShopController>();
		cc.ShopController = sc.gameObject;
		sc.TotalMoneyT = Label("ShopMoney", shop);
		(sc.CannonLevelT, sc.CannonP, sc.CannonB) = (Label("CannonLevel", shop), Label("CannonPrice", shop), Press("CannonBuy", shop, "ShopController", "BuyCannon").GetComponent<Button>());
		(sc.BombAmountLevelT, sc.BombAmountP, sc.BombAmountB) = (Label("BombAmountLevel", shop), Label("BombAmountPrice", shop), Press("BombAmountBuy", shop, "ShopController", "BuyBombAmount").GetComponent<Button>());
		(sc.BombStrLevelT, sc.BombStrP, sc.BombStrB) = (Label("BombPowerLevel", shop), Label("BombPowerPrice", shop), Press("BombPowerBuy", shop, "ShopController", "BuyBombStr").GetComponent<Button>());
		(sc.JetPackLevelT, sc.JetPackP, sc.JetPackB) = (Label("JetPackLevel", shop), Label("JetPackPrice", shop), Press("JetPackBuy", shop, "ShopController", "BuyJetpack").GetComponent<Button>());
		(sc.NukeLevelT, sc.NukeP, sc.NukeB) = (Label("NukeLevel", shop), Label("NukePrice", shop), Press("NukeBuy", shop, "ShopController", "BuyNuke").GetComponent<Button>());
		(sc.ExtraMoneyLevelT, sc.ExtraMoneyP, sc.ExtraMoneyB) = (Label("ExtraCoinsLevel", shop), Label("ExtraCoinsPrice", shop), Press("ExtraCoinsBuy", shop, "ShopController", "BuyExtraMoney").GetComponent<Button>());
		Press("BackButton", shop, "GameOvera", "BackFromShop");

		var purchaser = Make("Purchaser").AddComponent<Purchaser>();
		purchaser.ActualShopPanel = shop;
		purchaser.k15Text = Label("Gold15000Amount", shop).gameObject;
		purchaser.k50Text = Label("Gold50000Amount", shop).gameObject;
		purchaser.TotalMoney = sc.TotalMoneyT.gameObject;
		purchaser.TheShopControllerHolder = sc.gameObject;
		Press("NoAdsBuy", shop, "Purchaser", "BuyNoAds");
		Press("Gold15000Buy", shop, "Purchaser", "Buy15000gold");
		Press("Gold50000Buy", shop, "Purchaser", "Buy50000gold");
		Press("RestoreButton", shop, "Purchaser", "RestorePurchases");

		Make("UnityAds").AddComponent<UnityAds>();
		Make("AdsController").AddComponent<AdsController>();
		var reader = Make("ReadFromTxt").AddComponent<ReadFromTxt>();
		reader.URL = reader.URL_IOS = new Uri(System.IO.Path.Combine(AppContext.BaseDirectory, "interstitial.txt")).AbsoluteUri;

		// The world: ground tiles, hills, the two leapfrogging skies and the spawners.
		var groundTile = Host.Prefab(Art("GroundTile"));
		groundTile.AddComponent<BG_SelfReplicator>().BG_Bottom = groundTile;
		UnityEngine.Object.Instantiate(groundTile, new Vector3(0, -1, 5), Quaternion.identity);
		var hills = Host.Prefab(Art("Hills"));
		hills.AddComponent<BG_SelfReplicator2>().BG_Bottom = hills;
		UnityEngine.Object.Instantiate(hills, new Vector3(0, 2, 5), Quaternion.identity);
		var skies = Make("Backgrounds").AddComponent<ScrollingBackgrounds>();
		skies.Target = player;
		skies.BG1 = Art("Sky1", skies.gameObject).transform;
		skies.BG2 = Art("Sky2", skies.gameObject).transform;
		skies.BG2.localPosition = new Vector3(20, 0, 10);

		GameObject small = Scenery("CoinSmall", "MoneySmall"), medium = Scenery("CoinMedium", "MoneyMedium"), large = Scenery("CoinLarge", "MoneyLarge");
		GameObject cloud = Scenery("Cloud"), star = Scenery("Star"), balloon = Scenery("TrampolineBaloon", "TrampolineBaloon");
		var summoner = Make("Summoner").AddComponent<Summoner>();
		summoner.Map = new List<Vector3>();
		summoner.GOs = new[] { small, medium, large, star, cloud, balloon };
		Make("Summoner2").AddComponent<Summoner2>().GOs = new[] { small, medium, large, cloud, star, balloon, Scenery("Stone"), Scenery("Rock"), Scenery("Planet"), Scenery("ExtraAmmo", "ExtraAmmo") };
	}
}
