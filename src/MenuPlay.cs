/*
 * Sets up and runs the header and buttons of the in-game screen. startMenuPlay reads the mode in
 * PlayerPrefs "ItemSelectedMode", stored earlier by MenuModePlay, to choose which of the timer,
 * score, level and hint controls show, then saves the puzzle and starts TileController's win
 * check. The store, earn-coin and menu buttons stop the countdown at the click and open their
 * screens after a short delay. The hint button charges coins through GameController and animates
 * the balance kept in PlayerPrefs "totalCoin".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class MenuPlay : MonoBehaviour 
{
	public static MenuPlay menuPlay;
	public GameObject btnCoinStore,btnEarnCoin,btnShare,btnMenu, btnHint, btnDelete;
	public GameObject coinIcon,totalCoin,scoreObject,levelObject, keyboardWrap, txtQuestion,iconTime, TimeObj;
	public Text txtTotalCoin,txtScore,txtLevel, txtTime;

	void Awake ()
	{
		menuPlay = this;
		// Writes back the stored coin balance, or 100 when none exists, so the first run starts
		// with 100 coins.
		PlayerPrefs.SetFloat("totalCoin", PlayerPrefs.GetFloat("totalCoin", 100));
	}
	
	public void startMenuPlay()
	{	
		PlayerPrefs.SetInt("ScreenCurrent",2);	
		TileController.tileController.startTileController();

		// The countdown is off by default and turned back on only in the FreeStyle branch.
		countDownTime.countdowntime.flagEnableCountDownTime = false;

		TimeObj.SetActive(false);
		iconTime.SetActive(false);
		btnHint.SetActive(true);		
		scoreObject.SetActive(false);
		levelObject.SetActive(false);
		StartCoroutine(GameController.gamecontroller.RestartButtonID(btnEarnCoin,"RotateBtnEarnCoin",3,10));
		// Random.Range with ints excludes the maximum, so these arguments fall in 4 to 9 and 5 to
		// 19.
		StartCoroutine(GameController.gamecontroller.RestartButton(btnShare,UnityEngine.Random.Range(4,10),UnityEngine.Random.Range(5,20)));
		// The format puts thousands separators on positives and parentheses on negatives: 1234
		// shows as 1,234 and -50 as (50).
		txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0).ToString("#,0;(#,0)");		

		if(PlayerPrefs.GetString("ItemSelectedMode") == "FreeStyle")
		{
			TimeObj.SetActive(true);
			iconTime.SetActive(true);
			GameController.gamecontroller.processDisplayTypeAds();
			
			// An exception from the header alert is swallowed so the timer setup below still runs.
			try
			{
				MenuHeaderAlert.menuHeaderAlert.startMenuHeaderAlert();
			}
			catch
			{			
			}

			countDownTime.countdowntime.flagEnableCountDownTime = true;
			countDownTime.countdowntime.counDownTime(GameController.gamecontroller.timePlayDailyMode); 

		}			
		else if(PlayerPrefs.GetString("ItemSelectedMode") == "Level")
		{
			scoreObject.SetActive(true);
			levelObject.SetActive(true);
			txtLevel.text = PlayerPrefs.GetInt("levelSaveLevel",1).ToString();
			txtScore.text = PlayerPrefs.GetFloat("totalScore",0).ToString("#,0;(#,0)");
			GameController.gamecontroller.processDisplayTypeAds();

			try
			{
				MenuHeaderAlert.menuHeaderAlert.startMenuHeaderAlert();
			}
			catch
			{
			}
		}
		else if(PlayerPrefs.GetString("ItemSelectedMode") == "Daily")
		{
			// Daily puzzles get no hint button.
			btnHint.SetActive(false);  
			GameController.gamecontroller.chooseTypeAds();
		}

		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();

		btnHint.GetComponent<Button>().interactable = true;

		LanguageController.languageController.resetQuestion_Play();

		keyboardWrap.SetActive(true);	
		StartCoroutine(TileController.tileController.checkWin());
	}
	
	public void ButtonCoinStore()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnCoinStore));
		StartCoroutine(DelayButtonCoinStore());
		// The countdown stops at the click, while the store opens 0.1 seconds later.
		countDownTime.countdowntime.flagEnableCountDownTime = false;
	}
	
	IEnumerator DelayButtonCoinStore()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuStore_Show();
		MenuStore.menuStore.startMenuStore();
		GameServices.gameservices.HiddenBannerAd_LowerCenter();
	}
	
	public void ButtonEarnCoin()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnEarnCoin));
		StartCoroutine(DelayButtonEarnCoin());
		countDownTime.countdowntime.flagEnableCountDownTime = false;
	}
	
	IEnumerator DelayButtonEarnCoin()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuEarnCoin_Show();
		GameServices.gameservices.HiddenBannerAd_LowerCenter();
	}

	public void ButtonFacebook()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnShare));
		StartCoroutine(DelayButtonFacebook());		
	}
	
	IEnumerator DelayButtonFacebook()
	{
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(GameServices.gameservices.shareFBScreenShoot());
	}
	
	public void ButtonMenu()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnMenu));
		StartCoroutine(DelayButtonMenu());
		// The puzzle is saved at the click, before the settings screen opens.
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();	
		countDownTime.countdowntime.flagEnableCountDownTime = false;
	}
	
	IEnumerator DelayButtonMenu()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuSetting_Show();
		GameServices.gameservices.HiddenBannerAd_LowerCenter();
	}

	public void ButtonHint()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHint));
		StartCoroutine(DelayButtonHint());		
	}
	
	IEnumerator DelayButtonHint()
	{
		yield return new WaitForSeconds(0.1f);
		// The balance is read before processCoin charges it, so subCoin can count down from the
		// old value.
		float tempCoin = PlayerPrefs.GetFloat("totalCoin");
		
		// A hint needs a selected tile (neither position -1), tiles accepting clicks and the
		// keyboard state set; otherwise the press does nothing.
		if(TileController.tileController.posXCurrent != -1 && TileController.tileController.posYCurrent != -1 && TileController.tileController.flagClickOnTile && TileController.tileController.stageOfKeyboard)
		{
			// Tile clicks are blocked while the charge and hint run, then allowed again whether or
			// not the charge worked.
			TileController.tileController.flagClickOnTile = false;

			if(GameController.gamecontroller.processCoin(GameController.gamecontroller.coinPerHint, "sub"))
			{						
				StartCoroutine(subCoin(tempCoin,GameController.gamecontroller.coinPerHint));
				TileController.tileController.Hint1Tile(TileController.tileController.posXCurrent,TileController.tileController.posYCurrent);
			}
			else
			{
				// When processCoin reports the charge failed, the store opens instead of a hint.
				GameController.gamecontroller.MenuStore_Show();
			}

			TileController.tileController.flagClickOnTile = true;
		}
	}

	public void ButtonDelete()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnDelete));
		// Deleting works only while the keyboard state is set, and any exception from it is
		// swallowed.
		if(TileController.tileController.stageOfKeyboard)
		{
			try
			{
				TileController.tileController.deleteTextTileActive();
			}
			catch
			{
			}
		}
	}

	IEnumerator sumCoin(float coinStart, float coinAdd)
	{
		SoundController.soundcontroller.playSoundCoinAdd();
		coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
		
		coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		float coinFuture = coinStart + coinAdd;
		// Counts up in steps of 10 while at or below the target: adding 25 to 100 shows 100, 110,
		// 120, then the stored balance replaces it; each step waits at least one frame.
		while (coinStart <= coinFuture)
		{
			txtTotalCoin.text = coinStart.ToString("#,0;(#,0)");
			coinStart += 10;
			yield return new WaitForSeconds(0.001f);
		}
		txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0).ToString("#,0;(#,0)");
		coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);

		coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		totalCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
		totalCoin.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		SoundController.soundcontroller.stopSoundCoinAdd();
	}
	
	IEnumerator subCoin(float coinStart, float coinSub)
	{
		SoundController.soundcontroller.playSoundCoin();
		coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
		yield return new WaitForSeconds(0.2f);
		
		coinIcon.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
		float coinFuture = coinStart - coinSub;
		// With 25 taken from 100 the loop shows 100, 90, 80; the stored balance of 75 is then put
		// in after the loop.
		while (coinStart >= coinFuture)
		{
			txtTotalCoin.text = coinStart.ToString("#,0;(#,0)");
			coinStart -= 10;
			yield return new WaitForSeconds(0.001f);
		}
		txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0).ToString("#,0;(#,0)");
	}
}
