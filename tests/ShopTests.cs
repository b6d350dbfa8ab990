using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	[Fact]
	public void BuyingTakesThePriceAndRaisesTheLevel()
	{
		PlayerPrefs.SetInt("Money", 500);
		Game.Start();
		Find<ShopController>("ShopController").BuyCannon();
		Assert.Equal(400, PlayerPrefs.GetInt("Money"));
		Assert.Equal(2, PlayerPrefs.GetInt("GunLevel"));
	}
}
