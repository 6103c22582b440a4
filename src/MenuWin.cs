/*
 * Runs the end-of-puzzle panel for both win and loss. startMenuWin sets up the win view, picks a
 * random win caption, plays fireworks and updates PlayerPrefs for the mode. Daily pays
 * coinWinReward after 3 seconds, FreeStyle flags the level_ key of its current level, and Level
 * advances levelSaveLevel. After the 4 second fireworks, Level and FreeStyle open LuckyCoins.
 * startMenuLose shows the loss view with the daily home and replay buttons. The other handlers
 * leave the panel through GameController after the usual 0.1 second button delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MenuWin : MonoBehaviour {
	
	//=====
	public static MenuWin menuWin;
	
	//=====
	public GameObject btnHighScore;
	public GameObject btnReward;
	public GameObject rewardWin;
	public GameObject btnNextLevel;
	public GameObject btnWinBackToHome;
	public GameObject txtWin;
	public GameObject totalCoin;
	
	public GameObject btnHome_Daily;
	public GameObject btnRePlay_Daily;

	public GameObject iconWin;
	public GameObject iconLose;
	public GameObject iconStarWin;
	
	public ParticleSystem fireWorkAnimation;
	public ParticleSystem coinAddAnimation;
	
	public Text txtNumbCoin;
	
	//==
	void Awake()
	{
		menuWin = this;
	}
	
	
	//===
	
	//Show Win
	public void startMenuWin()
	{
		// Each outcome sets its icons and buttons itself, because one panel serves both win and
		// loss.
		btnHome_Daily.SetActive(false);
		btnRePlay_Daily.SetActive(false);
		
		iconLose.SetActive(false);
		iconWin.SetActive(true);
		iconStarWin.SetActive(true);
		rewardWin.SetActive(true);
		
		
		// The countdown is paused on a win; any failure while setting the flag is ignored.
		try{
			countDownTime.countdowntime.flagEnableCountDownTime = false;	
		}
		catch{
		}
			
		txtNumbCoin.text = GameController.gamecontroller.coinWinReward.ToString();
		
		btnNextLevel.SetActive(false);
		btnWinBackToHome.SetActive(false);
		// rewardWin ends up hidden here and is shown again only in Daily mode below.
		rewardWin.SetActive(false);
		
		MenuPlay.menuPlay.keyboardWrap.SetActive(false);
		MenuPlay.menuPlay.txtQuestion.SetActive(true);
				
		string[] txtMenuWinSplit = LanguageController.languageController.tempWin_Win.Split('/');
		try
		{
			// Random.Range with ints excludes the upper bound, so for a caption with three
			// slash-separated parts the index is 0, 1 or 2.
			LanguageController.languageController.txtWin_Win.text = txtMenuWinSplit[Random.Range(0, txtMenuWinSplit.Length)].ToUpper();
		}
		catch
		{
			LanguageController.languageController.txtWin_Win.text = txtMenuWinSplit[1].ToUpper(); 
		}
		
		StartCoroutine(showFireWork());
		
		if(PlayerPrefs.GetString("ItemSelectedMode")=="Daily")
		{
			MenuModePlay.menuModePlay.WinDailyPuzzle();
			rewardWin.SetActive(true);
			btnHighScore.SetActive(false);
			
			StartCoroutine(DelayReward());
		}
		

		if(PlayerPrefs.GetString("ItemSelectedMode")=="FreeStyle")
		{
			
			// The FreeStyle level stored in levelSaveFreeStyle (1 when missing) gets its level_
			// key set to 1, and countTotalLevelTrue drops by one.
			PlayerPrefs.SetInt("level_" + PlayerPrefs.GetInt("levelSaveFreeStyle",1), 1);
			PlayerPrefs.SetInt("countTotalLevelTrue",PlayerPrefs.GetInt("countTotalLevelTrue")-1);
			PlayerPrefs.SetInt("IsSaveGame",0);
			LanguageController.languageController.txtButtonNextLevel_Win.text = LanguageController.languageController.tempButtonNewGame_Win.ToUpper();
			btnHighScore.SetActive(false);
		}
		
		if(PlayerPrefs.GetString("ItemSelectedMode")=="Level")
		{
			
			// Advances Level progress, treating a missing key as 1, so a first win stores 2;
			// MenuShowAlert resets it to 1 after WinAllLevel.
			PlayerPrefs.SetInt("levelSaveLevel",PlayerPrefs.GetInt("levelSaveLevel",1)+1);
			
			// With IsSaveGame at 0, MenuSetting's New button loads fresh data instead of trying
			// OpenSaveGame.
			PlayerPrefs.SetInt("IsSaveGame",0);
			
			LanguageController.languageController.txtButtonNextLevel_Win.text = LanguageController.languageController.tempButtonNextGame_Win.ToUpper();
			btnHighScore.SetActive(true);
		}
		
		StartCoroutine(GameController.gamecontroller.RestartButton(txtWin,1.0f, 4.0f));		
		
		GameServices.gameservices.HiddenBannerAd_LowerCenter();
	}
	
	//Show Losse
	public void startMenuLose()
	{
		GameController.gamecontroller.chooseTypeAds();
		btnHome_Daily.SetActive(true);
		btnRePlay_Daily.SetActive(true);
		
		iconLose.SetActive(true);
		iconWin.SetActive(false);
		
		btnNextLevel.SetActive(false);
		btnWinBackToHome.SetActive(false);
		iconStarWin.SetActive(false);
		rewardWin.SetActive(false);
			
		string[] txtMenuWinSplit = LanguageController.languageController.tempLose_Win.Split('/');
		try
		{
			LanguageController.languageController.txtWin_Win.text = txtMenuWinSplit[Random.Range(0, txtMenuWinSplit.Length)].ToUpper();
		}
		catch
		{
			LanguageController.languageController.txtWin_Win.text = txtMenuWinSplit[1].ToUpper(); 
		}
		
		SoundController.soundcontroller.playSoundFail();
		
		
		GameServices.gameservices.HiddenBannerAd_LowerCenter();
	}
	
	IEnumerator showFireWork()
	{
		SoundController.soundcontroller.playSoundWin();
		SoundController.soundcontroller.playSoundFireWork();
		fireWorkAnimation.Play();
		yield return new WaitForSeconds(4);
		fireWorkAnimation.Stop();
		
		// Daily gets no LuckyCoins; its coins come from DelayReward instead.
		if(PlayerPrefs.GetString("ItemSelectedMode")=="Level" || PlayerPrefs.GetString("ItemSelectedMode")=="FreeStyle")
		{
			GameController.gamecontroller.LuckyCoins_Show();
			LuckyCoins.luckyCoins.startLuckyCoins();
		}
		
	}
	
	
	//===>>>
	public void ButtonHighScore()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHighScore));
		StartCoroutine(DelayButtonHighScore());
	}
	IEnumerator DelayButtonHighScore()
	{
		yield return new WaitForSeconds(0.1f);
		GameServices.gameservices.submitScoreLeaderBoard();
	}
	//---
	public void ButtonNextLevel()
	{
		// The board is cleared before the delay. The next puzzle loads after the panel hides, and
		// then the rate prompt is offered.
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		StartCoroutine(GameController.gamecontroller.DelayButton(btnNextLevel));
		StartCoroutine(DelayButtonNextLevel());
	}
	
	IEnumerator DelayButtonNextLevel()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuWin_Hide();
		CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
		MenuPlay.menuPlay.startMenuPlay();
		
		RateAppController.rateAppController.RatePopUp();
	}
	
	public void ButtonWinBackToHome()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnWinBackToHome));
		StartCoroutine(DelayButtonWinBackToHome());
	}
	
	IEnumerator DelayButtonWinBackToHome()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuPlay_Hide();
		GameController.gamecontroller.MenuWin_Hide();
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		
		GameController.gamecontroller.MenuModePlay_Show();
	}
	
	
	IEnumerator DelayReward()
	{
		yield return new WaitForSeconds(3);
		
		// The old balance is read before processCoin so that the play menu count-up starts from
		// it.
		float tempCoin = PlayerPrefs.GetFloat("totalCoin");
		if(GameController.gamecontroller.processCoin(GameController.gamecontroller.coinWinReward,"sum")){ 
			
			coinAddAnimation.Play();
			
			yield return new WaitForSeconds(0.2f);
			btnReward.SetActive(false);
			// sumCoin runs on its own, so the particle stops 0.1 seconds later while the count
			// carries on.
			StartCoroutine(sumCoin(tempCoin, GameController.gamecontroller.coinWinReward));
			
			yield return new WaitForSeconds(0.1f);
			coinAddAnimation.Stop();
		}
		
		yield return new WaitForSeconds(0.01f);
		// The back-to-home button appears after the reward step whether or not processCoin
		// succeeded, so the player can leave the daily win either way.
		btnWinBackToHome.SetActive(true);
	}
	
	IEnumerator sumCoin(float coinStart, float coinAdd)
    {
		SoundController.soundcontroller.playSoundCoin();
		MenuPlay.menuPlay.coinIcon.GetComponent<DOTweenAnimation>().DOPlayForward();
		
		yield return new WaitForSeconds(0.2f);
		MenuPlay.menuPlay.coinIcon.GetComponent<DOTweenAnimation>().DOPlayBackwards();
		
		float coinFuture = coinStart+coinAdd;
		// Counts in steps of 5 every 0.03 seconds, each step lasting at least a frame: adding 100
		// coins shows 21 values over roughly 0.63 seconds or more.
		while (coinStart <= coinFuture)
		{
			MenuPlay.menuPlay.txtTotalCoin.text = coinStart.ToString("#,0;(#,0)");
			coinStart = coinStart+5;
			yield return new WaitForSeconds(0.03f);
		}
		
		totalCoin.GetComponent<DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
        totalCoin.GetComponent<DOTweenAnimation>().DOPlayBackwards();
    }
	
	//Daily Puzzle
	public void ButtonLoseBackToHome()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHome_Daily));
		StartCoroutine(DelayButtonLoseBackToHome());
	}
	
	IEnumerator DelayButtonLoseBackToHome()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuPlay_Hide();
		GameController.gamecontroller.MenuWin_Hide();
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		
		GameController.gamecontroller.MenuModePlay_Show();
		
	}
	
	public void ButtonRePlay_Daily()
	{
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		
		StartCoroutine(GameController.gamecontroller.DelayButton(btnRePlay_Daily));
		StartCoroutine(DelayButtonRePlay_Daily());
	}
	
	IEnumerator DelayButtonRePlay_Daily()
	{
		yield return new WaitForSeconds(0.1f);
		// Replay loads the data again with OpenData and restarts the play menu; the win panel
		// hides after loading, unlike Next Level, which hides it first.
		CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
		GameController.gamecontroller.MenuWin_Hide();
		MenuPlay.menuPlay.startMenuPlay();
		
		
	}
	
}
