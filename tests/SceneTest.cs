using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from cleared saves, a fixed seed and an unpaid store, and plays the example's scene.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		UnityEngine.Purchasing.UnityPurchasing.paidForTest = false;
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines) Game.Do(line);
	}

	protected static void Launch(int x = 500, int y = 500) => Do($"hold {x} {y}", "wait 0.5", "release");

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string TextOf(string name) => Find<Text>(name).text;
	protected static PlayerController Player => Find<PlayerController>("Player");
	protected static CanvasController Canvas => Find<CanvasController>("GameOvera");
	protected static int Saved(string key) => PlayerPrefs.GetInt(key);

	// Puts a copy of Summoner2's prefab (0 small coin, 5 trampoline balloon, 9 extra ammo) on the player.
	protected static void Drop(int index) =>
		UnityEngine.Object.Instantiate(Find<Summoner2>("Summoner2").GOs[index], Player.transform.position, Quaternion.identity);

	// What the action prints.
	protected static string Printed(Action action)
	{
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		try { action(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}
}
