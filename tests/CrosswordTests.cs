/*
 * Plays the crossword through the scene as a player would, each test starting from GameTest's new
 * scene and empty data folder. Scene.Click calls a scene method at once, while Click also runs 0.2
 * s of frames, and Engine.Run moves the frame clock so that timed steps such as the win screen,
 * the countdown, downloads and alerts take place. The asserts then read texts, shown flags,
 * printed sound lines, PlayerPrefs and the daily list file. The board property rereads the static
 * instance on each use, so it follows a rebuild made inside a test.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrosswordTests : GameTest
{
	/// <summary>
	/// Read again on each use, so after Scene.Build it gives the instance of the new build.
	/// </summary>
	static CrosswordsAlgorithm board
	{
		get { return CrosswordsAlgorithm.crosswordsAlgorithm; }
	}

	[Fact]
	public void LevelWonGoesThroughTheLuckyCoinsToTheNextLevel()
	{
		Play("Level");
		Assert.Equal("1", Text("txtLevel"));
		Assert.Equal("0", Text("txtScore"));
		Assert.Equal(7, Scene.Find("MenuPlay_WrapTile").transform.childCount);
		// The first click on tile_0_0 picks the word running through tile_1_0; the later tests
		// show that a second click turns to the word through tile_0_1.
		Scene.Click("TileController", "ClickTile", "tile_0_0");
		Assert.Equal("A pet that purrs", Text("txtQuestion_Play"));

		TypeBoard();
		Assert.True(Shown("MenuWin"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelSaveLevel"));
		Assert.Equal(7f, PlayerPrefs.GetFloat("totalScore"));
		Assert.Contains("sound: soundWin play", printed.ToString());
		Assert.Contains("sound: soundFireWork play", printed.ToString());

		// Four seconds of frames let the win screen's delayed steps finish before LuckyCoins is
		// checked; the five seconds after ButtonLucky let the coin reward land.
		Engine.Run(4);
		Assert.True(Shown("LuckyCoins"));
		Click("LuckyCoins", "ButtonLucky");
		Engine.Run(5);
		Assert.True(Coins > 100);
		Click("LuckyCoins", "ButtonClose");
		Engine.Run(0.5f);
		Assert.True(Shown("btnNextLevel"));
		Click("MenuWin", "ButtonNextLevel");
		// The next level loads level_2 and carries the score of 7 over from the win.
		Assert.Equal("level_2", board.fileDataCurrent);
		Assert.Equal("2", Text("txtLevel"));
		Assert.Equal("7", Text("txtScore"));
	}

	[Fact]
	public void HalfABoardIsSavedAndResumed()
	{
		// The mode is stored first, so that OpenSaveGame checks Level mode in an empty data folder
		// and is expected to find nothing.
		PlayerPrefs.SetString("ItemSelectedMode", "Level");
		Assert.False(board.OpenSaveGame());
		Play("Level");
		Scene.Click("TileController", "ClickTile", "tile_0_0");
		Scene.Click("TileController", "ButtonKeyboard", "C");
		Scene.Click("TileController", "ButtonKeyboard", "A");
		Click("MenuPlay", "ButtonMenu");
		Click("MenuSetting", "ButtonHome");
		// Home empties the board's tiles, so the letters checked next must come back from the save
		// and not from memory.
		Assert.Empty(board.listTile);

		Click("MenuModePlay", "ButtonLevelMode");
		Assert.Equal("C", Text("tile_0_0"));
		Assert.Equal("A", Text("tile_1_0"));
		Assert.Equal(string.Empty, Text("tile_2_0"));
	}

	[Fact]
	public void TheLevelAndItsSaveLastToTheNextStart()
	{
		PlayerPrefs.SetInt("levelSaveLevel", 2);
		Play("Level");
		Scene.Click("TileController", "ClickTile", "tile_0_0");
		Scene.Click("TileController", "ButtonKeyboard", "D");
		Engine.Run(0.2f);

		// A new build on the same data folder, so the level and the letter must come from what was
		// written there; the 0.2 s run gives the typing its frames first.
		Scene.Build();
		Play("Level");
		Assert.Equal("2", Text("txtLevel"));
		Assert.Equal("level_2", board.fileDataCurrent);
		Assert.Equal("D", Text("tile_0_0"));
	}

	[Fact]
	public void HintCostsCoinsAndWritesTheRightLetter()
	{
		Play("Level");
		// With no tile chosen, a hint is expected to cost nothing: the balance stays at 100.
		Click("MenuPlay", "ButtonHint");
		Assert.Equal(100f, Coins);

		Scene.Click("TileController", "ClickTile", "tile_2_1");
		Click("MenuPlay", "ButtonHint");
		Assert.Equal("E", Text("tile_2_1"));
		// The price is read from coinPerHint, so the check holds whatever the price is set to.
		Assert.Equal(100 - GameController.gamecontroller.coinPerHint, Coins);
		Assert.Contains("sound: soundCoin play", printed.ToString());
		Click("MenuPlay", "ButtonDelete");
		Assert.Equal(string.Empty, Text("tile_2_1"));
	}

	[Fact]
	public void HintWithTooFewCoinsOpensTheStore()
	{
		// A balance of 10 is expected to fall short of the hint's price: the store opens, the tile
		// stays empty and no coin is spent.
		PlayerPrefs.SetFloat("totalCoin", 10);
		Play("Level");
		Scene.Click("TileController", "ClickTile", "tile_2_1");
		Click("MenuPlay", "ButtonHint");
		Assert.True(Shown("MenuStore"));
		Assert.Equal(string.Empty, Text("tile_2_1"));
		Assert.Equal(10f, Coins);
	}

	[Fact]
	public void DeleteStepsBackFromAnEmptyTile()
	{
		Play("Level");
		Scene.Click("TileController", "ClickTile", "tile_0_0");
		Scene.Click("TileController", "ButtonKeyboard", "C");
		Scene.Click("TileController", "ButtonKeyboard", "A");
		// After C and A the cursor stands on the empty tile_2_0, so the first Delete steps back
		// and clears tile_1_0; the second clears tile_0_0.
		Click("MenuPlay", "ButtonDelete");
		Assert.Equal(string.Empty, Text("tile_1_0"));
		Assert.Equal("C", Text("tile_0_0"));
		Click("MenuPlay", "ButtonDelete");
		Assert.Equal(string.Empty, Text("tile_0_0"));
	}

	[Fact]
	public void SecondClickOnACrossingTurnsToTheOtherWord()
	{
		Play("Level");
		Scene.Click("TileController", "ClickTile", "tile_0_0");
		Scene.Click("TileController", "ClickTile", "tile_0_0");
		Assert.Equal("A farm animal that gives milk", Text("txtQuestion_Play"));
		Scene.Click("TileController", "ButtonKeyboard", "C");
		Scene.Click("TileController", "ButtonKeyboard", "O");
		Assert.Equal("O", Text("tile_0_1"));
		Assert.Equal(string.Empty, Text("tile_1_0"));
	}

	[Fact]
	public void FreeStyleCountsDownToTheLoseScreen()
	{
		Play("FreeStyle");
		Assert.Equal("3:0", Text("txtTime"));
		// The clock starts at 3:0, that is 180 s; after 170 s, 10 remain, shown as 0:10.
		Engine.Run(170);
		Assert.Equal("0:10", Text("txtTime"));
		Assert.Contains("sound: soundClockTick play", printed.ToString());
		Assert.False(Shown("MenuWin"));
		// Twelve more seconds pass zero with 2 s to spare, long enough for the lose screen to
		// open.
		Engine.Run(12);
		Assert.True(Shown("MenuWin"));
		Assert.True(Shown("iconLose"));
		Assert.True(Shown("btnRePlay_Daily"));
		Assert.Contains("sound: soundFail play", printed.ToString());
		// One tick as each odd second of the last sixteen begins: 15, 13, ... 1.
		Assert.Equal(8, printed.ToString().Split("sound: soundClockTick play").Length - 1);
	}

	[Fact]
	public void FreeStyleAndTheDailyListDrawTheUnsolvedLevelFirst()
	{
		// Every level except level 5 is marked solved and the count of unsolved levels is set to
		// 1, so level_5 is the only one left to draw for both FreeStyle and the daily list.
		for (int i = 1; i <= ChooseRandomLevel.chooseRandomLevel.totalLevel; i++) PlayerPrefs.SetInt("level_" + i, i == 5 ? 0 : 1);
		PlayerPrefs.SetInt("countTotalLevelTrue", 1);
		Play("FreeStyle");
		Assert.Equal("level_5", board.fileDataCurrent);
		// The line at index 2 of the daily list file is expected to name level_5.
		Assert.Contains("file=\"level_5\"/>", System.IO.File.ReadAllLines(GameController.gamecontroller.getPath() + "/ListDailyMisson.xml")[2]);
		TypeBoard();
		Assert.True(Shown("MenuWin"));
		Assert.Equal(1, PlayerPrefs.GetInt("level_5"));
		Assert.Equal(0, PlayerPrefs.GetInt("countTotalLevelTrue"));

		// With no level left unsolved, a new draw is expected to mark every level unsolved again:
		// level_5 back to 0 and the count back to totalLevel.
		ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel();
		Assert.Equal(0, PlayerPrefs.GetInt("level_5"));
		Assert.Equal(ChooseRandomLevel.chooseRandomLevel.totalLevel, PlayerPrefs.GetInt("countTotalLevelTrue"));
	}

	[Fact]
	public void DailyPuzzleDownloadsPlaysAndPaysItsReward()
	{
		Click("MenuHome", "ButtonPlayGame");
		// Item 0 is today, named #1, and item 6 is six days back; the date text uses the current
		// culture's month names.
		Assert.Equal("#1", Text("WrapDailyItem/0/0"));
		Assert.Equal(DateTime.Now.ToString("MMM. d, yyyy"), Text("WrapDailyItem/0/1"));
		Assert.Equal(DateTime.Now.AddDays(-6).ToString("MMM. d, yyyy"), Text("WrapDailyItem/6/1"));
		Click("WrapDailyItem/0", "ClickDailyPuzzle");
		// Two seconds of frames let the download finish, after which the item's icon turns to the
		// play icon.
		Engine.Run(2);
		Assert.Equal("iconDailyPlay", Scene.Find("WrapDailyItem/0/2").GetComponent<Image>().sprite.name);

		Click("WrapDailyItem/0", "ClickDailyPuzzle");
		Assert.True(Shown("MenuPlay"));
		Assert.False(Shown("btnHint"));
		TypeBoard();
		Assert.True(Shown("MenuWin"));
		// Right after the win the balance is still 100; the reward is expected to land within the
		// next 3.5 s.
		Assert.Equal(100f, Coins);
		Engine.Run(3.5f);
		Assert.Equal(100 + GameController.gamecontroller.coinWinReward, Coins);
		Click("MenuWin", "ButtonWinBackToHome");
		Assert.Equal("iconDailyDone", Scene.Find("WrapDailyItem/0/2").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void OfflineADownloadDayShowsTheNoConnectionAlert()
	{
		Scene.Build(offline: true);
		Click("MenuHome", "ButtonPlayGame");
		Click("WrapDailyItem/0", "ClickDailyPuzzle");
		Engine.Run(2);
		Assert.True(Shown("MenuShowAlert"));
		Assert.Equal("iconDailyDownload", Scene.Find("WrapDailyItem/0/2").GetComponent<Image>().sprite.name);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(3)]
	public void DailyListDaysOldIsRenewedInOrder(int days)
	{
		Click("MenuHome", "ButtonPlayGame");
		string path = GameController.gamecontroller.getPath() + "/ListDailyMisson.xml";
		XmlDocument list = new XmlDocument();
		list.Load(path);
		string firstFile = list.SelectSingleNode("List/Daily[@name=\"1\"]").Attributes["file"].Value;
		foreach (XmlNode day in list.SelectNodes("List/Daily"))
		{
			// Every date is moved back by the given number of days, so the saved list looks that
			// old at the next start; the dates are written and read in the current culture's short
			// form.
			day.Attributes["date"].Value = Convert.ToDateTime(day.Attributes["date"].Value).AddDays(-days).ToShortDateString();
		}
		list.Save(path);

		// A new start, with only the kept days' levels unsolved: the new days still get other levels.
		Scene.Build();
		// Only the levels of the days that will be kept, those named up to 7 - days, stay
		// unsolved, and the count says as much; the new days must still find other levels to draw.
		for (int i = 1; i <= ChooseRandomLevel.chooseRandomLevel.totalLevel; i++) PlayerPrefs.SetInt("level_" + i, list.SelectSingleNode("List/Daily[@file=\"level_" + i + "\" and @name<=" + (7 - days) + "]") == null ? 1 : 0);
		PlayerPrefs.SetInt("countTotalLevelTrue", 7 - days);
		Click("MenuHome", "ButtonPlayGame");
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal("#" + (i + 1), Text("WrapDailyItem/" + i + "/0"));
			Assert.Equal(DateTime.Now.AddDays(-i).ToString("MMM. d, yyyy"), Text("WrapDailyItem/" + i + "/1"));
		}
		list.Load(path);
		// The old day 1 moves down by the given number of days: with 3, its level is now day 4.
		Assert.Equal(firstFile, list.SelectSingleNode("List/Daily[@name=\"" + (1 + days) + "\"]").Attributes["file"].Value);
		System.Collections.Generic.HashSet<string> files = new System.Collections.Generic.HashSet<string>();
		foreach (XmlNode day in list.SelectNodes("List/Daily")) files.Add(day.Attributes["file"].Value);
		// All seven days of the renewed list name different levels.
		Assert.Equal(7, files.Count);
	}

	[Fact]
	public void MissionAlertShowsTwoMinutesIntoALevelThenHides()
	{
		Play("Level");
		// At 119 s the mission alert has not yet been shown; 1.5 s more passes the two-minute
		// mark.
		Engine.Run(119);
		Assert.Equal(string.Empty, Text("txtAlertMissionHeader"));
		Engine.Run(1.5f);
		// The header is expected to be the first '/'-separated part of the alert template.
		Assert.Equal(LanguageController.languageController.tempAlertMissionHeader.Split('/')[0], Text("txtAlertMissionHeader"));
		Assert.True(Shown("ObjectMenuHeaderAlert"));
		// After 8.5 s more, 129 s in all, the alert is hidden again.
		Engine.Run(8.5f);
		Assert.False(Shown("ObjectMenuHeaderAlert"));

		// Once every daily puzzle is done, the alert picks one of the other hints.
		string path = GameController.gamecontroller.getPath() + "/ListDailyMisson.xml";
		// Every daily puzzle is marked done by rewriting the list file's text, before a new level
		// is opened.
		System.IO.File.WriteAllText(path, System.IO.File.ReadAllText(path).Replace("status=\"download\"", "status=\"done\""));
		Click("MenuPlay", "ButtonMenu");
		Click("MenuSetting", "ButtonHome");
		Click("MenuModePlay", "ButtonLevelMode");
		Engine.Run(120.5f);
		Assert.NotEqual(LanguageController.languageController.tempAlertMissionHeader.Split('/')[0], Text("txtAlertMissionHeader"));
	}

	[Fact]
	public void WrongLettersAndAnEmptyBoardDoNotWin()
	{
		Play("Level");
		// Every tile gets the wrong letter X; one second of frames must bring no win.
		TypeBoard("X");
		Engine.Run(1);
		Assert.False(Shown("MenuWin"));

		// The board is then cleared and the play menu restarted by direct calls, and one second of
		// frames must still bring no win.
		board.ClearDraw();
		MenuPlay.menuPlay.startMenuPlay();
		Engine.Run(1);
		Assert.False(Shown("MenuWin"));
	}
}
