using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its scripts in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene of example/ for each test and reads what the player would see.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter printed = new StringWriter();

	// Each test starts with an empty data folder of its own.
	readonly string data = Directory.CreateTempSubdirectory("crossword").FullName;

	protected GameTest()
	{
		Application.persistentDataPath = data;
		Scene.Build();
		Console.SetOut(printed);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(data, true);
	}

	// A press, then the 0.1 s every button waits before it acts.
	protected static void Click(string address, string method, string argument = null)
	{
		Scene.Click(address, method, argument);
		Engine.Run(0.2f);
	}

	protected static string Text(string address)
	{
		return Scene.Find(address).GetComponent<Text>().text;
	}

	protected static bool Shown(string address)
	{
		return Scene.Find(address).activeSelf;
	}

	protected static float Coins
	{
		get { return PlayerPrefs.GetFloat("totalCoin"); }
	}

	protected static void Play(string mode)
	{
		Click("MenuHome", "ButtonPlayGame");
		Click("MenuModePlay", "Button" + mode + "Mode");
	}

	// Types each tile's right letter, or the given one.
	protected static void TypeBoard(string letter = null)
	{
		foreach (string tile in new System.Collections.Generic.List<string>(CrosswordsAlgorithm.crosswordsAlgorithm.listAnswer.Keys))
		{
			Scene.Click("TileController", "ClickTile", tile);
			Scene.Click("TileController", "ButtonKeyboard", letter ?? CrosswordsAlgorithm.crosswordsAlgorithm.listAnswer[tile]);
		}
		Engine.Run(0.2f);
	}
}
