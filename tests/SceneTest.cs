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

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string TextOf(string name) => Find<Text>(name).text;
	protected static PlayerController Player => Find<PlayerController>("Player");

	// What the lines print.
	protected static string Printed(params string[] lines)
	{
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		try { Do(lines); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}
}
