/*
 * Checks the game's service flows (leaderboard reports, share links, coin purchases, reward offers
 * and the offline alert). Each test drives menus with Play and Click, then asserts on the text
 * gathered in printed, the Coins balance, shown menus and label texts. Some tests first set a
 * static flag on StoreBilling or AdNetwork, or rebuild the scene offline.
 */
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	/// <summary>
	/// Shared LanguageController instance, so text assertions follow its current strings rather
	/// than fixed literals.
	/// </summary>
	static LanguageController language
	{
		get { return LanguageController.languageController; }
	}

	[Fact]
	public void HighScoresAreReportedAndShownOnTheLeaderboard()
	{
		Play("Level");
		TypeBoard();
		Click("MenuWin", "ButtonHighScore");
		// Solving the board and pressing the win menu's button reports the level score of 7.
		Assert.Contains("leaderboard: crossword_high_score score 7 reported", printed.ToString());

		// With the stored total set to 42 and the controller restarted, the home button still
		// shows 7 while the settings button shows 42. EndsWith checks only the latest leaderboard
		// line.
		PlayerPrefs.SetFloat("totalScore", 42);
		GameController.gamecontroller.startGameController();
		Click("MenuHome", "ButtonHighScore");
		Assert.EndsWith("leaderboard: crossword_high_score 7", printed.ToString().Trim());
		Play("Level");
		Click("MenuPlay", "ButtonMenu");
		Click("MenuSetting", "ButtonHighScore");
		Assert.EndsWith("leaderboard: crossword_high_score 42", printed.ToString().Trim());
	}

	[Fact]
	public void ShareButtonsOpenAShareAddressForTheStoreLink()
	{
		Click("MenuHome", "ButtonShare");
		// The share address is followed by the store link in URL-encoded form.
		Assert.Contains("OpenURL: " + GameServices.gameservices.shareUrl + "market%3A%2F%2F", printed.ToString());
		Play("Level");
		Click("MenuPlay", "ButtonFacebook");
		Assert.Contains("OpenURL: " + GameServices.gameservices.shareFBUrl + "market%3A%2F%2F", printed.ToString());
	}

	[Fact]
	public void BuyingIsAnsweredUnpaidWithTheAlert()
	{
		Play("Level");
		Click("MenuPlay", "ButtonCoinStore");
		Click("MenuStore", "ButtonBuyStore", "btnBuy2");
		// StoreBilling.paid is left unset here, so the pack comes back unpaid, the alert opens and
		// the balance stays at the starting 100.
		Assert.Contains("billing: coinpack2 unpaid", printed.ToString());
		Assert.True(Shown("MenuShowAlert"));
		Assert.Equal(100f, Coins);
	}

	[Fact]
	public void APaidPackAddsItsCoinsAndTheStoreEndsOnTheBalance()
	{
		StoreBilling.paid = true;
		language.tempBuyCoin1_Store = 120;
		Play("Level");
		Click("MenuPlay", "ButtonCoinStore");
		Click("MenuStore", "ButtonBuyStore", "btnBuy1");
		// Pack 1 is set to 120 coins, so 100 + 120 = 220. One second of run time lets the label
		// reach 220 and the coin sound start and stop.
		Engine.Run(1);
		Assert.Equal(220f, Coins);
		Assert.Equal("220", Text("totalCoin"));
		Assert.Contains("sound: soundCoinAdd play", printed.ToString());
		Assert.Contains("sound: soundCoinAdd stop", printed.ToString());
	}

	[Fact]
	public void FreeCoinsWithoutOffersShowTheNoContentTextOnTheStore()
	{
		Play("Level");
		Click("MenuPlay", "ButtonCoinStore");
		Scene.Click("MenuStore", "ButtonFreeCoin");
		Assert.Equal(language.temptxtVideoRewardNoContent_EarnCoin, Text("txtFreeCoin_Store"));
		Assert.Equal(language.temptxtVideoReward_EarnCoin, Text("txtVideoReward_EarnCoin"));
		// The no-content text lasts about two seconds, then the store label goes back to the
		// normal reward text.
		Engine.Run(2.1f);
		Assert.Equal(language.temptxtVideoReward_EarnCoin, Text("txtFreeCoin_Store"));
	}

	[Fact]
	public void EarnCoinOffersWithoutContentShowTheNoContentTextThere()
	{
		Play("Level");
		Click("MenuPlay", "ButtonEarnCoin");
		Scene.Click("MenuEarnCoin", "ButtonEarnCoin2");
		Assert.Equal(language.temptxtVideoRewardNoContent_EarnCoin, Text("txtVideoReward_EarnCoin"));
		Engine.Run(2.1f);
		Assert.Equal(language.temptxtVideoReward_EarnCoin, Text("txtVideoReward_EarnCoin"));
	}

	[Fact]
	public void OffersWithContentAreShownAndTheirCoinsAdded()
	{
		AdNetwork.offerwallHasContent = true;
		Play("Level");
		Click("MenuPlay", "ButtonCoinStore");
		Scene.Click("MenuStore", "ButtonFreeCoin");
		Assert.Contains("ads: offerwall shown", printed.ToString());
		AdNetwork.EarnCurrency(30);
		// The offerwall's 30 coins are added to the starting 100, giving 130.
		Assert.Equal(130f, Coins);
	}

	[Fact]
	public void OfflineFreeCoinsShowTheNoConnectionAlert()
	{
		Scene.Build(offline: true);
		Play("Level");
		Click("MenuPlay", "ButtonCoinStore");
		Click("MenuStore", "ButtonFreeCoin");
		Assert.True(Shown("MenuShowAlert"));
		Assert.Equal(language.noconnectionStr, Text("txtErrorAlert"));
	}
}
