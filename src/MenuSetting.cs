/*
 * Runs the in-game settings panel. startMenuSetting records screen 3 in PlayerPrefs and lays out
 * the New and Home buttons for the current play mode. Most button handlers start the
 * GameController button coroutine on their own button, wait 0.1 seconds, then hide or show panels
 * through GameController or run the button's action. The play mode comes from the PlayerPrefs
 * string ItemSelectedMode, so it must be set before the panel opens. Awake publishes the instance
 * in the static menuSetting field so other scripts can reach it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MenuSetting : MonoBehaviour {
	
	//=====
	public static MenuSetting menuSetting;
	
	//=====
	public bool flagComboBoxTheme;
	
	//=====
	public GameObject btnClose;
	public GameObject btnStore;
	public GameObject btnEarnCoin;
	public GameObject btnHighScore;
	public GameObject btnMore;
	public GameObject btnHome;
	public GameObject btnNew;
	public GameObject btnMusic;
	public GameObject btnLanguage;
	public GameObject btnSound;
	public GameObject ComboBoxTheme;
	public GameObject wrapMenuSetting;
	public GameObject ComboBoxTheme_Transparent;
	
	
	//======
	void Awake()
	{
		// Set in Awake so other components can use menuSetting from their own Start or later; a
		// second MenuSetting in the scene would replace it.
		menuSetting = this;
	}
	void Start()
	{
		flagComboBoxTheme = false;
		ComboBoxTheme_Transparent.SetActive(false);
	}
	
	public void startMenuSetting()
	{
		PlayerPrefs.SetInt("ScreenCurrent",3);
		// FreeStyle keeps New visible, so Home sits at x -150 beside it. Level and Daily hide New
		// and center Home at x 0. Any other mode string leaves both buttons as they were.
		if(PlayerPrefs.GetString("ItemSelectedMode")=="FreeStyle")
		{
			btnNew.SetActive(true);
			btnHome.SetActive(true);
			// Home is reparented under wrapMenuSetting so that its localPosition is measured in
			// that panel's space.
			btnHome.transform.parent = wrapMenuSetting.transform;
			btnHome.transform.localPosition = new Vector3(-150,-550);
		}
		if(PlayerPrefs.GetString("ItemSelectedMode")=="Level")
		{
			btnNew.SetActive(false);
			btnHome.SetActive(true);
			btnHome.transform.parent = wrapMenuSetting.transform;
			btnHome.transform.localPosition = new Vector3(0,-550);
		}
		if(PlayerPrefs.GetString("ItemSelectedMode")=="Daily")
		{
			btnNew.SetActive(false);
			btnHome.SetActive(true);
			btnHome.transform.parent = wrapMenuSetting.transform;
			btnHome.transform.localPosition = new Vector3(0,-550);
		}
		
	}
	
	//===BUTTON
	public void ButtonClose()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));
		StartCoroutine(DelayButtonClose());
	}
	IEnumerator DelayButtonClose()
	{
		
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuSetting_Hide();
		
		// Any exception while re-enabling the countdown is swallowed, so the banner ad is still
		// shown even if that access fails.
		try{
			countDownTime.countdowntime.flagEnableCountDownTime = true;	
		}
		catch{
			
		}
		
		GameServices.gameservices.ShowBannerAd_LowerCenter();
	}
	public void ButtonStore()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnStore));
		StartCoroutine(DelayButtonStore());
	}
	IEnumerator DelayButtonStore()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuSetting_Hide();
		GameController.gamecontroller.MenuStore_Show();
		// startMenuStore runs after the store is shown, so its coin label and free-coin button are
		// refreshed on each visit.
		MenuStore.menuStore.startMenuStore();
	}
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
	public void ButtonEarnCoin()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnEarnCoin));
		StartCoroutine(DelayButtonEarnCoin());
	}
	IEnumerator DelayButtonEarnCoin()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuSetting_Hide();
		GameController.gamecontroller.MenuEarnCoin_Show();
	}
	public void ButtonMore()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnMore));
		StartCoroutine(DelayButtonMore());
	}
	IEnumerator DelayButtonMore()
	{
		yield return new WaitForSeconds(0.1f);
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidMoreAppUrl,GameController.gamecontroller.iOSMoreAppUrl));
	}
	public void ButtonLanguage()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnLanguage));
		StartCoroutine(DelayButtonLanguage());
	}
	IEnumerator DelayButtonLanguage()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuLanguage_Show();
	}
	public void ButtonHome()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHome));
		StartCoroutine(DelayButtonHome());
	}
	IEnumerator DelayButtonHome()
	{
		yield return new WaitForSeconds(0.1f);
		
		GameController.gamecontroller.MenuSetting_Hide();
		GameController.gamecontroller.MenuPlay_Hide();
		GameController.gamecontroller.MenuWin_Hide();		
		GameController.gamecontroller.LuckyCoins_Hide();
		
		GameController.gamecontroller.MenuModePlay_Show();
		
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();//Clear Draw
	}
	public void ButtonNew()
	{
		// The board is cleared at once, before the 0.1 second delay, while Home clears it only
		// after hiding the menus.
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		
		StartCoroutine(GameController.gamecontroller.DelayButton(btnNew));
		StartCoroutine(DelayButtonNew());
	}
	IEnumerator DelayButtonNew()
	{
		yield return new WaitForSeconds(0.1f);
		//Loang back
		
		if(PlayerPrefs.GetString("ItemSelectedMode")=="FreeStyle")
		{
			CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
		}
		
		// Level mode resumes a saved game when IsSaveGame is nonzero, and falls back to fresh data
		// when OpenSaveGame returns false. Daily mode loads nothing here and only restarts the
		// play menu.
		if(PlayerPrefs.GetString("ItemSelectedMode")=="Level")
		{
			if(PlayerPrefs.GetInt("IsSaveGame",0)==0)
			{
				CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
			}
			else
			{
				if(!CrosswordsAlgorithm.crosswordsAlgorithm.OpenSaveGame())
				{
					CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();	
				}
			}
			
		}
		
		
		GameController.gamecontroller.MenuSetting_Hide();
		GameController.gamecontroller.MenuWin_Hide();
		
		MenuPlay.menuPlay.startMenuPlay();
	}
	
}
