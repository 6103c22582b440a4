/*
 * Checks the menus around play: home links and languages, settings opened during play, the
 * earn-coin rewards, offline alerts, the alert after the last level, the rating prompt, themes,
 * and two coin and date helpers of the game controller. Each test starts from GameTest's new scene
 * and empty data folder, and the OpenURL and ads lines that the stubs print are read from the
 * console text the base class captures. Array.FindAll over Scene.menus gives exactly the menus
 * shown, so comparing it with a one-item array proves that only that menu is open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static GameController game
	{
		get { return GameController.gamecontroller; }
	}

	[Fact]
	public void HomeOpensModesLinksAndLanguages()
	{
		// Rate and More Game print their OpenURL lines, which are checked at the end of the test.
		Click("MenuHome", "ButtonRate");
		Click("MenuHome", "ButtonMoreGame");
		Click("MenuHome", "ButtonLanguage");
		Assert.True(Shown("MenuLanguage"));
		// Choosing German is expected to open that app's address and not to change the home menu's
		// flow.
		Click("MenuLanguage", "btnLanguageGerman");
		Click("MenuLanguage", "ButtonClose");
		Assert.False(Shown("MenuLanguage"));
		Click("MenuHome", "ButtonPlayGame");

		Assert.Equal(new[] { "MenuModePlay" }, Array.FindAll(Scene.menus, Shown));
		Assert.Equal("1", Text("txtLevel"));
		Assert.Equal(7, Scene.Find("WrapDailyItem").transform.childCount);
		Assert.Contains("OpenURL: " + game.androidAppUrlQuick, printed.ToString());
		Assert.Contains("OpenURL: " + game.androidMoreAppUrl, printed.ToString());
		Assert.Contains("OpenURL: " + game.androidAppGerman, printed.ToString());
	}

	[Fact]
	public void SettingsFromPlayResumeOrLeaveTheGame()
	{
		Play("FreeStyle");
		Click("MenuPlay", "ButtonMenu");
		// Opening settings during FreeStyle stops the countdown; closing them starts it again.
		Assert.False(countDownTime.countdowntime.flagEnableCountDownTime);
		Click("MenuSetting", "ButtonClose");
		Assert.False(Shown("MenuSetting"));
		Assert.True(countDownTime.countdowntime.flagEnableCountDownTime);
		// The last line printed is the banner being shown again on the way back to play.
		Assert.EndsWith("ads: banner LowerCenter shown", printed.ToString().Trim());

		Click("MenuPlay", "ButtonMenu");
		Click("MenuSetting", "ButtonStore");
		Assert.True(Shown("MenuStore"));
		Click("MenuStore", "ButtonBackToSetting");
		Click("MenuSetting", "ButtonEarnCoin");
		Assert.True(Shown("MenuEarnCoin"));
		Click("MenuEarnCoin", "ButtonBackToSetting");
		Click("MenuSetting", "ButtonMore");
		Assert.Contains("OpenURL: " + game.androidMoreAppUrl, printed.ToString());
		Click("MenuSetting", "ButtonLanguage");
		Assert.True(Shown("MenuLanguage"));
		Click("MenuLanguage", "ButtonClose");

		// The board is emptied first, so ButtonNew must build a new one, which the check on
		// listTile confirms.
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		Click("MenuSetting", "ButtonNew");
		Assert.Equal(new[] { "MenuPlay" }, Array.FindAll(Scene.menus, Shown));
		Assert.NotEmpty(CrosswordsAlgorithm.crosswordsAlgorithm.listTile);

		Click("MenuPlay", "ButtonMenu");
		Click("MenuSetting", "ButtonHome");
		Assert.Equal(new[] { "MenuModePlay" }, Array.FindAll(Scene.menus, Shown));
		Assert.Empty(CrosswordsAlgorithm.crosswordsAlgorithm.listTile);
	}

	[Fact]
	public void ShareRewardIsPaidOnceADay()
	{
		Play("Level");
		Click("MenuPlay", "ButtonEarnCoin");
		Assert.Equal(game.coinShareReward.ToString(), Text("txtcoinShareReward"));
		// The share reward lands within 3 s, after which its button is hidden for the day.
		Click("MenuEarnCoin", "ButtonEarnCoin3");
		Engine.Run(3);
		Assert.Equal(100 + game.coinShareReward, Coins);
		Assert.False(Shown("btnEarnCoin3"));

		// A second press and a reopened menu pay nothing more: the balance stays at 100 plus one
		// share reward.
		Click("MenuEarnCoin", "ButtonEarnCoin3");
		Engine.Run(3);
		Click("MenuEarnCoin", "ButtonClose");
		Click("MenuPlay", "ButtonEarnCoin");
		Assert.Equal(100 + game.coinShareReward, Coins);
		Assert.False(Shown("btnEarnCoin3"));

		Click("MenuEarnCoin", "ButtonEarnCoin1");
		Assert.Equal(new[] { "MenuModePlay" }, Array.FindAll(Scene.menus, Shown));
	}

	[Fact]
	public void OfflineShareAndOffersShowTheNoConnectionAlert()
	{
		// The offline build makes the share and the offers open the no-connection alert instead of
		// paying.
		Scene.Build(offline: true);
		Play("Level");
		Click("MenuPlay", "ButtonEarnCoin");
		Click("MenuEarnCoin", "ButtonEarnCoin3");
		Assert.True(Shown("MenuShowAlert"));
		Assert.Equal(LanguageController.languageController.noconnectionStr, Text("txtErrorAlert"));
		Click("MenuShowAlert", "ButtonOK");
		Assert.False(Shown("MenuShowAlert"));
		Click("MenuEarnCoin", "ButtonEarnCoin2");
		Assert.True(Shown("MenuShowAlert"));
		Assert.Equal(100f, Coins);
	}

	[Fact]
	public void AlertAfterTheLastLevelPlaysAgainFromLevelOne()
	{
		// A saved level one past the last is expected to raise the WinAllLevel alert when Level
		// mode opens.
		PlayerPrefs.SetInt("levelSaveLevel", ChooseRandomLevel.chooseRandomLevel.totalLevel + 1);
		Play("Level");
		Assert.True(Shown("MenuShowAlert"));
		Assert.Equal("WinAllLevel", game.ActionCurrentTemp);

		// OK sets the saved level back to 1, goes home and clears the pending action.
		Click("MenuShowAlert", "ButtonOK");
		Assert.Equal(1, PlayerPrefs.GetInt("levelSaveLevel"));
		Assert.Equal(new[] { "MenuHome" }, Array.FindAll(Scene.menus, Shown));
		Assert.Equal(string.Empty, game.ActionCurrentTemp);
	}

	[Fact]
	public void EveryThirdRatingRequestAsksAndYesOpensTheStore()
	{
		// Only every third request asks: calls one and two show nothing, the third shows the
		// prompt, and the sixth asks again.
		RateAppController.rateAppController.RatePopUp();
		RateAppController.rateAppController.RatePopUp();
		Assert.False(Shown("MenuShowConfirm"));
		RateAppController.rateAppController.RatePopUp();
		Assert.True(Shown("MenuShowConfirm"));
		Assert.Equal(LanguageController.languageController.ratedescripbeStr, Text("txtConfirmAlert"));
		Click("MenuShowConfirm", "ButtonNo");
		Assert.False(Shown("MenuShowConfirm"));
		Assert.DoesNotContain("OpenURL", printed.ToString());

		for (int i = 0; i < 3; i++) RateAppController.rateAppController.RatePopUp();
		Click("MenuShowConfirm", "ButtonYes");
		Assert.False(Shown("MenuShowConfirm"));
		Assert.Contains("OpenURL: " + game.androidAppUrlQuick, printed.ToString());
	}

	[Fact]
	public void ChoosingAThemeSavesShowsAndAppliesIt()
	{
		Click("ThemeOcean", "ChooseOption");
		Assert.Equal("Ocean", PlayerPrefs.GetString("ItemSelectedTheme"));
		Assert.Equal("Ocean", Text("_itemSelection"));
		Assert.Equal("Ocean", Text("_itemSelectionSetting"));
		Assert.Equal("Ocean", Scene.Find("bgTheme").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void ProcessCoinRefusesAShortBalance()
	{
		// From 100 coins, taking 101 is refused and changes nothing, taking exactly 100 leaves 0,
		// and adding 30 gives 30.
		Assert.False(game.processCoin(101, "sub"));
		Assert.Equal(100f, Coins);
		Assert.True(game.processCoin(100, "sub"));
		Assert.Equal(0f, Coins);
		Assert.True(game.processCoin(30, "sum"));
		Assert.Equal(30f, Coins);
	}

	[Fact]
	public void DateRewardIsTodayInTheSavedForm()
	{
		// The saved form is yyyy/MM/dd; only today's date counts, and both yesterday and an empty
		// string give false.
		Assert.True(game.checkDateReward(DateTime.Now.ToString("yyyy/MM/dd")));
		Assert.False(game.checkDateReward(DateTime.Now.AddDays(-1).ToString("yyyy/MM/dd")));
		Assert.False(game.checkDateReward(string.Empty));
	}
}
