/*
 * Tests the upgrade shop, the in-app purchases through the stub store, interstitial ads and the
 * rating panel. Lines and Keys are parallel: each Lines entry prefixes the shop's Level, Price and
 * Buy objects, and the Keys entry at the same index is the save that line changes. Money is seeded
 * in saves before Game.Start, and the shop is opened through the canvas.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	static readonly string[] Lines = { "Cannon", "BombAmount", "BombPower", "JetPack", "Nuke", "ExtraCoins" };
	/// <summary>
	/// Same order as Lines; the Cannon line saves to GunLevel.
	/// </summary>
	static readonly string[] Keys = { "GunLevel", "BombAmount", "BombPower", "JetPack", "Nuke", "ExtraCoins" };

	[Fact]
	public void TheShopSellsEachUpgradeForTheNextRun()
	{
		PlayerPrefs.SetInt("Money", 5000);
		Game.Start();
		Canvas.OpenShop();
		Assert.Equal("5000$", TextOf("ShopMoney"));
		// The cannon starts at level 1, with the next level priced 100$.
		Assert.Equal(new[] { "1", "100$" }, new[] { TextOf("CannonLevel"), TextOf("CannonPrice") });
		foreach (var buy in new[] { "BuyCannon", "BuyBombAmount", "BuyBombStr", "BuyJetpack", "BuyNuke", "BuyExtraMoney" })
			Do("click ShopController " + buy);
		// 100 + 200 + 500 + 500 + 500 + 1000 = 2800, so 5000 − 2800 = 2200.
		Assert.Equal(5000 - 100 - 200 - 500 - 500 - 500 - 1000, Saved("Money"));
		// One level up on each default: 1→2, 3→4, 1→2, 0→1, 0→1, 1→2.
		Assert.Equal(new[] { 2, 4, 2, 1, 1, 2 }, Keys.Select(Saved));
		Assert.Equal("2200$", TextOf("ShopMoney"));
		Do("click GameOvera BackFromShop");
		Assert.Null(GameObject.Find("ShopPanel"));
		Assert.Equal("2200$", TextOf("TotalMoney"));
		// The bought levels only take effect in the next scene, after R reloads it.
		Do("key R", "wait 0.1");
		Assert.Equal((31f, 4, 4f), (Player.ShootStrength, Player.ShootAmount, Player.BombStrength));
		Assert.NotNull(GameObject.Find("JetPackButton"));
		Assert.NotNull(GameObject.Find("NukeButton"));
	}

	[Fact]
	public void AtTheCapsEveryLineIsSoldOutAndCannotBeBought()
	{
		PlayerPrefs.SetInt("Money", 1000000);
		// Caps in Keys order; at these levels every line must read Sold out.
		int[] caps = { 12, 10, 8, 4, 4, 4 };
		for (int i = 0; i < 6; i++) PlayerPrefs.SetInt(Keys[i], caps[i]);
		Game.Start();
		Canvas.OpenShop();
		Assert.All(Lines, line => Assert.Equal("Sold out", TextOf(line + "Price")));
		Assert.All(Lines, line => Assert.False(Find<Button>(line + "Buy").interactable));
		// A click on a disabled button prints the refusal and buys nothing.
		Assert.Contains("cannot be pressed now", Printed(() => Do("click ShopController BuyCannon")));
		Assert.Equal(caps, Keys.Select(Saved));
		Assert.Equal(1000000, Saved("Money"));
	}

	[Fact]
	public void AnUnaffordableOrUnpricedLevelCannotBeBought()
	{
		// One dollar short of the cheapest line.
		PlayerPrefs.SetInt("Money", 99);
		Game.Start();
		Canvas.OpenShop();
		Assert.All(Lines, line => Assert.False(Find<Button>(line + "Buy").interactable));
		Assert.Equal("100$", TextOf("CannonPrice"));
		var shop = Find<ShopController>("ShopController");
		// Called directly, past the disabled button, and it still must not buy.
		shop.BuyCannon();
		Assert.Equal((99, 1), (Saved("Money"), Saved("GunLevel")));
		// Cannon level 1 has no price, so a save at level 0 cannot buy it.
		PlayerPrefs.SetInt("GunLevel", 0);
		shop.UpdatePrices();
		Assert.False(Find<Button>("CannonBuy").interactable);
		shop.BuyCannon();
		Assert.Equal((99, 0), (Saved("Money"), Saved("GunLevel")));
	}

	[Fact]
	public void PurchasesGrantNothingUnpaidAndTheirGoodsWhenPaid()
	{
		// With HighScore 100, the gold packs are expected to be labelled 15500 and 51500.
		PlayerPrefs.SetInt("HighScore", 100);
		Game.Start();
		Canvas.OpenShop();
		Do("wait 0.02");
		Assert.Equal(new[] { "15500", "51500" }, new[] { TextOf("Gold15000Amount"), TextOf("Gold50000Amount") });
		// The stub store starts unpaid: both buys fail, and restoring is refused on this platform.
		var unpaid = Printed(() => Do("click Purchaser BuyNoAds", "click Purchaser Buy15000gold", "click Purchaser RestorePurchases"));
		Assert.Equal(2, Regex.Matches(unpaid, "OnPurchaseFailed").Count);
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform", unpaid);
		Assert.Equal(0, Saved("Money"));
		Assert.False(PlayerPrefs.HasKey("NoAds"));
		UnityEngine.Purchasing.UnityPurchasing.paidForTest = true;
		Do("click Purchaser Buy15000gold");
		Assert.Equal(15500, Saved("Money"));
		Do("click Purchaser Buy50000gold", "click Purchaser BuyNoAds");
		// Each paid pack adds its labelled amount, and NoAds is saved as 1.
		Assert.Equal(15500 + 51500, Saved("Money"));
		Assert.Equal(1, Saved("NoAds"));
	}

	[Fact]
	public void EveryThirdGameOverOrShopOpeningShowsTheFetchedInterstitialOverRestarts()
	{
		Game.Start();
		Do("wait 0.1");
		// The interstitial id is read from interstitial.txt beside the test binaries; the 0.1 s
		// wait lets it load.
		string id = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "interstitial.txt"));
		Assert.Equal(id, ReadFromTxt.instance._Interstitial);
		// Two full runs, each ended and restarted with R, show no ad.
		Assert.DoesNotContain("Interstitial", Printed(() => { for (int i = 0; i < 2; i++) { Launch(); Do("wait 40", "key R", "wait 0.1"); } }));
		Launch();
		// The third run's game over shows exactly one ad with the read id.
		Assert.Single(Regex.Matches(Printed(() => Do("wait 40")), "Interstitial shown: " + id));
		// Three shop openings in a row show exactly one ad.
		Assert.Single(Regex.Matches(Printed(() => { Canvas.OpenShop(); Canvas.OpenShop(); Canvas.OpenShop(); }), "Interstitial shown"));
		// With no rewarded video ready, UnityAds falls back on the next interstitial, loaded after that one.
		Assert.Contains("Interstitial shown: " + id, Printed(Find<UnityAds>("UnityAds").ShowRewardedAd));
	}

	[Fact]
	public void BoughtNoAdsShowsNoInterstitial()
	{
		PlayerPrefs.SetInt("NoAds", 1);
		Game.Start();
		Do("wait 0.1");
		// With NoAds saved, neither six shop openings nor a rewarded ad may show an interstitial.
		Assert.DoesNotContain("Interstitial", Printed(() => { for (int i = 0; i < 6; i++) Canvas.OpenShop(); Find<UnityAds>("UnityAds").ShowRewardedAd(); }));
	}

	[Fact]
	public void RatingFourOrFiveStarsOpensTheStoreAndPaysOnce()
	{
		Game.Start();
		Canvas.BackFromShop();
		// Hovering star index 3 lights stars 0 to 3 and leaves the fifth off.
		Do("wait 0.02", "click RateUs onEnterTouch 3");
		var stars = Find<RateUs>("RateUs").stars;
		Assert.Equal(new[] { "StarOn", "StarOn", "StarOn", "StarOn", "StarOff" }, stars.Select(s => s.sprite.name));
		// Three stars pay nothing.
		Do("click RateUs onClickTouch 2");
		Assert.Equal(0, Saved("Money"));
		// Four stars open the store page and pay 3000 once; a later five-star click must neither
		// reopen it nor pay again.
		var said = Printed(() => Do("click RateUs onClickTouch 3", "click RateUs onClickTouch 4"));
		Assert.Single(Regex.Matches(said, "Opening market://"));
		Assert.Equal(3000, Saved("Money"));
		Do("key R", "wait 0.1");
		Canvas.BackFromShop();
		Do("wait 0.02");
		// After a reload the rating panel no longer appears.
		Assert.Null(GameObject.Find("RateUs"));
	}
}
