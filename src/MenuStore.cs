/*
 * Runs the coin store panel. startMenuStore shows the saved balance, restarts the free-coin
 * button's rotation and asks TapjoyManager for an offer. Purchase buttons pass a product number
 * from 1 to 4 to Payment_Controller. ActionAfterBuy takes the same number, credits the matching
 * amount from LanguageController through GameController.processCoin, and animates the balance. The
 * balance lives in the PlayerPrefs float totalCoin, which the play and win menus also read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class MenuStore : MonoBehaviour {
	
	//=========
	public static MenuStore menuStore;
	
	//=========
	public GameObject btnClose;
	public GameObject btnBackToSetting;
	
	public GameObject iconCoin;
	public GameObject btnFreeCoin;
	public GameObject iconProcessBtnFreeCoin;

	public Text totalCoin;
	
	
	void Awake()
	{
		menuStore = this;
	}
	
	public void startMenuStore()
	{
		// The format puts group separators in positive values and parentheses around negatives, so
		// 1234 shows as 1,234 and -50 as (50).
		totalCoin.text = PlayerPrefs.GetFloat("totalCoin").ToString("#,0;(#,0)");
		StartCoroutine(GameController.gamecontroller.RestartButtonID(btnFreeCoin,"RotateBtnFreeCoinMenuStore",1.0f,4.0f));
		
		TapjoyManager.tapjoyManager.waitRequestOffer();
		
		// Puts the free-coin button back in its idle state, with the spinner hidden, whatever
		// state it was left in.
		iconProcessBtnFreeCoin.SetActive(false);
		btnFreeCoin.SetActive(true);
				
	}
	public void ButtonClose()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));
		StartCoroutine(DelayButtonClose());
	}
	IEnumerator DelayButtonClose()
	{
		
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuStore_Hide();
		
		try{
			countDownTime.countdowntime.flagEnableCountDownTime = true;	
		}
		catch{
			
		}
		
		GameServices.gameservices.ShowBannerAd_LowerCenter();
	}
	public void ButtonBackToSetting()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnBackToSetting));
		StartCoroutine(DelayButtonBackToSetting());
	}
	IEnumerator DelayButtonBackToSetting()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuStore_Hide();
		GameController.gamecontroller.MenuSetting_Show();
	}


	public void ButtonBuyStore(GameObject btnBuyStore)
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnBuyStore));
		StartCoroutine(DelayButtonBuyStore(btnBuyStore));
	}
	
	IEnumerator DelayButtonBuyStore(GameObject btnBuyStore)
	{
		yield return new WaitForSeconds(0.1f);
		// The button's GameObject name selects the product: btnBuy1 to btnBuy4 map to 1 to 4, and
		// any other name buys nothing.
		switch (btnBuyStore.name)
		{
			case "btnBuy1":
				Payment_Controller.paymentController.IapBuyStore(1);
				break;
			case "btnBuy2":
				Payment_Controller.paymentController.IapBuyStore(2);
				break;
			case "btnBuy3":
				Payment_Controller.paymentController.IapBuyStore(3);
				break;
			case "btnBuy4":
				Payment_Controller.paymentController.IapBuyStore(4);
				break;
		}
		
	}
	
	public void ActionAfterBuy(int ID)
	{
		// The balance is read before processCoin so that the count-up starts from the old total.
		float tempCoin = PlayerPrefs.GetFloat("totalCoin");
		
		// An ID outside 1 to 4 credits nothing but still refreshes the play menu's coin label.
		switch (ID)
		{
			case 1:
				if(GameController.gamecontroller.processCoin(LanguageController.languageController.tempBuyCoin1_Store,"sum")){
					StartCoroutine(sumCoin(tempCoin, LanguageController.languageController.tempBuyCoin1_Store));
				}
				break;
			case 2:
				if(GameController.gamecontroller.processCoin(LanguageController.languageController.tempBuyCoin2_Store,"sum")){ 
					StartCoroutine(sumCoin(tempCoin, LanguageController.languageController.tempBuyCoin2_Store));
				}
				break;
			case 3:
				if(GameController.gamecontroller.processCoin(LanguageController.languageController.tempBuyCoin3_Store,"sum")){ 
					StartCoroutine(sumCoin(tempCoin, LanguageController.languageController.tempBuyCoin3_Store));
				}
				break;
			case 4:
				if(GameController.gamecontroller.processCoin(LanguageController.languageController.tempBuyCoin4_Store,"sum")){  
					StartCoroutine(sumCoin(tempCoin, LanguageController.languageController.tempBuyCoin4_Store));
				}
				break;
		}
		
		// The play menu label jumps straight to the stored balance, while this panel's own label
		// counts up in sumCoin.
		MenuPlay.menuPlay.txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin").ToString("#,0;(#,0)");
	}
	
	IEnumerator sumCoin(float coinStart, float coinAdd)
    {
		SoundController.soundcontroller.playSoundCoinAdd();
		iconCoin.GetComponent<DOTweenAnimation>().DOPlayForward();
		
		yield return new WaitForSeconds(0.2f);
		iconCoin.GetComponent<DOTweenAnimation>().DOPlayBackwards();
		
		float coinFuture = coinStart+coinAdd;
		// Counts up in steps of 50, then shows the stored balance, so the label ends on the new
		// total: from 100 adding 120, it shows 100, 150, 200, then 220.
		while (coinStart <= coinFuture)
		{
			totalCoin.text = coinStart.ToString("#,0;(#,0)");
			coinStart = coinStart+50;
			// A 0.001 second wait lasts at least one frame, so the count advances about one step
			// per frame: adding 1000 shows 21 values over at least 21 frames.
			yield return new WaitForSeconds(0.001f);
		}
		totalCoin.text = PlayerPrefs.GetFloat("totalCoin").ToString("#,0;(#,0)");
		
		iconCoin.GetComponent<DOTweenAnimation>().DOPlayForward();
		totalCoin.GetComponent<DOTweenAnimation>().DOPlayForward();
		
		yield return new WaitForSeconds(0.2f);
        totalCoin.GetComponent<DOTweenAnimation>().DOPlayBackwards();
		iconCoin.GetComponent<DOTweenAnimation>().DOPlayBackwards();
		
		SoundController.soundcontroller.stopSoundCoinAdd();
    }
	
	
	public void ButtonFreeCoin()
	{
		 
		// Without a connection, only the alert is shown and the button stays as it is.
		if(!GameController.gamecontroller.checkConnection())
		{
			GameController.gamecontroller.MenuShowAlert_Show(); 
			MenuShowAlert.menuShowAlert.startMenuShowAlert(LanguageController.languageController.noconnectionStr);
		}
		else
		{
			// The offerwall opens and the button is swapped for a restarted spinner;
			// btnFreeCoinActiveTrue swaps them back after 3 seconds.
			TapjoyManager.tapjoyManager.ShowOfferwall();
			StartCoroutine(GameController.gamecontroller.DelayButton(btnFreeCoin));
			btnFreeCoin.SetActive(false);
			iconProcessBtnFreeCoin.SetActive(true);
			
			iconProcessBtnFreeCoin.GetComponent<DOTweenAnimation>().DORestart();
			
			StartCoroutine(btnFreeCoinActiveTrue());
		}
	}
	
	IEnumerator btnFreeCoinActiveTrue()
	{
		yield return new WaitForSeconds(3.0f);
		iconProcessBtnFreeCoin.SetActive(false);
		btnFreeCoin.SetActive(true);
	}
	
	/// <summary>
	/// This is a public coroutine, so a caller must run it with StartCoroutine. It shows the
	/// no-content text for 2 seconds, then restores the normal free-coin text.
	/// </summary>
	public IEnumerator processNoContentOffer()
	{
		LanguageController.languageController.txtFreeCoin_Store.text = LanguageController.languageController.temptxtVideoRewardNoContent_EarnCoin;
		yield return new WaitForSeconds(2.0f);
		LanguageController.languageController.txtFreeCoin_Store.text = LanguageController.languageController.temptxtVideoReward_EarnCoin;
	}
}
