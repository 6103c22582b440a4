/*
 * Holds one shared instance, set in Awake, through which the other scripts reach the menus, coins,
 * paths and settings. On Start it hides every menu except the home menu and applies the saved
 * theme. Each menu is a scene object turned on and off with SetActive. The show methods for the
 * mode, setting and earn-coin menus also call that menu's start method after activating it, so the
 * menu is refreshed each time it opens. The coin balance lives in PlayerPrefs under totalCoin, and
 * the button coroutines give a short press effect or replay a DOTween animation at intervals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using DG.Tweening;

/// <summary>
/// Starts the game, shows and hides the menus, and keeps the settings, coins and links the menus
/// share.
/// </summary>
public class GameController : MonoBehaviour {

	//=====
	public static GameController gamecontroller;

	//=====Link
	public string androidAppUrlQuick = "market://details?id=com.example.crossword";
	/// <summary>
	/// Paired with androidAppUrlQuick: GameServices passes both to getPathPlatForm and shares the
	/// one for the running platform.
	/// </summary>
	public string iOSAppUrl = "itms-apps://apps.example.com/app/crossword";
	public string androidMoreAppUrl = "market://search?q=pub:Example+Games";
	public string iOSMoreAppUrl = "itms-apps://apps.example.com/developer/example-games";

	/// <summary>
	/// Store links for each language, one per language here and its iOS counterpart in the list
	/// below.
	/// </summary>
	public string androidAppEnglish = "market://details?id=com.example.crossword";
	public string androidAppGerman = "market://details?id=com.example.crossword.de";
	public string androidAppRussia = "market://details?id=com.example.crossword.ru";
	public string androidAppNorway = "market://details?id=com.example.crossword.no";
	public string androidAppSpainish = "market://details?id=com.example.crossword.es";
	public string androidAppItalian = "market://details?id=com.example.crossword.it";
	public string androidAppFrench = "market://details?id=com.example.crossword.fr";
	public string androidAppDutch = "market://details?id=com.example.crossword.nl";
	public string androidAppPortuguese = "market://details?id=com.example.crossword.pt";

	public string iOSAppEnglish = "itms-apps://apps.example.com/app/crossword";
	public string iOSAppGerman = "itms-apps://apps.example.com/app/crossword-de";
	public string iOSAppRussia = "itms-apps://apps.example.com/app/crossword-ru";
	public string iOSAppNorway = "itms-apps://apps.example.com/app/crossword-no";
	public string iOSAppSpainish = "itms-apps://apps.example.com/app/crossword-es";
	public string iOSAppItalian = "itms-apps://apps.example.com/app/crossword-it";
	public string iOSAppFrench = "itms-apps://apps.example.com/app/crossword-fr";
	public string iOSAppDutch = "itms-apps://apps.example.com/app/crossword-nl";
	public string iOSAppPortuguese = "itms-apps://apps.example.com/app/crossword-pt";

	//=====Coin
	public float coinWinReward = 100;
	/// <summary>
	/// Coin amounts are floats because processCoin keeps the balance as a PlayerPrefs float.
	/// </summary>
	public float coinDailyCrossword = 100;
	public float coinShareReward = 50;
	public float coinPerHint = 25;

	//=====Time of a FreeStyle game, in seconds
	public float timePlayDailyMode = 180;

	/// <summary>
	/// Scratch values that the menus set and read; ActionCurrentTemp names what an alert or confirm
	/// was opened for, such as WinAllLevel or UpdateApp.
	/// </summary>
	public int ScreenCurrentTemp1, ScreenCurrentTemp2;
	public string ActionCurrentTemp = string.Empty;

	//=====Theme
	public Image bgTheme;
	/// <summary>
	/// Matched by sprite name against the PlayerPrefs value ItemSelectedTheme in changeTheme.
	/// </summary>
	public Sprite[] spriteTheme;

	//=====
	void Awake()
	{
		gamecontroller = this;
	}
	void Start()
	{
		startGameController();
	}

	public void startGameController()
	{
		// Hiding every menu first and then showing home leaves home as the only active menu at
		// start.
		MenuModePlay_Hide();
		MenuPlay_Hide();
		MenuSetting_Hide();
		MenuStore_Hide();
		MenuEarnCoin_Hide();
		MenuLanguage_Hide();
		MenuShowAlert_Hide();
		MenuShowConfirm_Hide();
		MenuWin_Hide();
		LuckyCoins_Hide();
		MenuHome_Show();

		changeTheme();
	}

	//=====Button
	public IEnumerator DelayButton(GameObject btn)
	{
		// Shrinks the button to 90% for 0.1 s and then puts back the scale read on entry, so a
		// button with its own scale keeps it.
		Vector3 scale = btn.transform.localScale;
		btn.transform.localScale = scale * 0.9f;
		yield return new WaitForSeconds(0.1f);
		btn.transform.localScale = scale;
	}
	public IEnumerator RestartButton(GameObject btn, float delay, float interval)
	{
		// Loops until stopped: after the delay it replays the button's DOTweenAnimation every
		// interval seconds.
		yield return new WaitForSeconds(delay);
		while(true)
		{
			btn.GetComponent<DOTweenAnimation>().DORestart();
			yield return new WaitForSeconds(interval);
		}
	}
	public IEnumerator RestartButtonID(GameObject btn, string id, float delay, float interval)
	{
		yield return new WaitForSeconds(delay);
		while(true)
		{
			// Works like RestartButton, but replays only the tween with this id.
			btn.GetComponent<DOTweenAnimation>().DORestartById(id);
			yield return new WaitForSeconds(interval);
		}
	}

	//=====Coin
	public bool processCoin(float coin, string type)
	{
		// Returns false and changes nothing for a sub larger than the balance or for any type
		// other than sum or sub; with 30 coins, sub 25 leaves 5 and sub 40 returns false.
		float totalCoin = PlayerPrefs.GetFloat("totalCoin", 0);
		if(type == "sum")
		{
			PlayerPrefs.SetFloat("totalCoin", totalCoin + coin);
			return true;
		}
		if(type == "sub" && totalCoin >= coin)
		{
			PlayerPrefs.SetFloat("totalCoin", totalCoin - coin);
			return true;
		}
		return false;
	}

	public bool checkDateReward(string dayReward)
	{
		// True only when dayReward is today's local date in the yyyy/MM/dd format, where the slash
		// becomes the current culture's date separator.
		return dayReward == DateTime.Now.ToString("yyyy/MM/dd");
	}

	public bool checkConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public string getPath()
	{
		return Application.persistentDataPath;
	}

	public string getPathPlatForm(string android, string ios)
	{
		// Every platform other than iPhone gets the Android value.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return ios;
		}
		return android;
	}

	//=====Theme
	public void changeTheme()
	{
		// If no sprite matches, the background stays as it is; if several share a name, the last
		// match wins.
		foreach(Sprite theme in spriteTheme)
		{
			if(theme.name == PlayerPrefs.GetString("ItemSelectedTheme"))
			{
				bgTheme.sprite = theme;
			}
		}
	}

	//=====Ads
	public void processDisplayTypeAds()
	{
		// Always shows the lower banner; chooseTypeAds below always shows a full-screen ad.
		GameServices.gameservices.ShowBannerAd_LowerCenter();
	}
	public void chooseTypeAds()
	{
		GameServices.gameservices.ShowFullScreenAd();
	}

	//=====Menu
	public void MenuHome_Show()
	{
		MenuHome.menuHome.gameObject.SetActive(true);
	}
	public void MenuHome_Hide()
	{
		MenuHome.menuHome.gameObject.SetActive(false);
	}
	public void MenuModePlay_Show()
	{
		// Activated first; startMenuModePlay then refreshes the menu each time it opens.
		MenuModePlay.menuModePlay.gameObject.SetActive(true);
		MenuModePlay.menuModePlay.startMenuModePlay();
	}
	public void MenuModePlay_Hide()
	{
		MenuModePlay.menuModePlay.gameObject.SetActive(false);
	}
	public void MenuPlay_Show()
	{
		MenuPlay.menuPlay.gameObject.SetActive(true);
	}
	public void MenuPlay_Hide()
	{
		MenuPlay.menuPlay.gameObject.SetActive(false);
	}
	public void MenuSetting_Show()
	{
		MenuSetting.menuSetting.gameObject.SetActive(true);
		MenuSetting.menuSetting.startMenuSetting();
	}
	public void MenuSetting_Hide()
	{
		MenuSetting.menuSetting.gameObject.SetActive(false);
	}
	public void MenuStore_Show()
	{
		MenuStore.menuStore.gameObject.SetActive(true);
	}
	public void MenuStore_Hide()
	{
		MenuStore.menuStore.gameObject.SetActive(false);
	}
	public void MenuEarnCoin_Show()
	{
		MenuEarnCoin.menuEarnCoin.gameObject.SetActive(true);
		MenuEarnCoin.menuEarnCoin.startMenuEarnCoin();
	}
	public void MenuEarnCoin_Hide()
	{
		MenuEarnCoin.menuEarnCoin.gameObject.SetActive(false);
	}
	public void MenuLanguage_Show()
	{
		MenuLanguage.menuLanguage.gameObject.SetActive(true);
	}
	public void MenuLanguage_Hide()
	{
		MenuLanguage.menuLanguage.gameObject.SetActive(false);
	}
	/// <summary>
	/// Showing sets no text; callers set ActionCurrentTemp first, as OpenData does with
	/// WinAllLevel.
	/// </summary>
	public void MenuShowAlert_Show()
	{
		MenuShowAlert.menuShowAlert.gameObject.SetActive(true);
	}
	public void MenuShowAlert_Hide()
	{
		MenuShowAlert.menuShowAlert.gameObject.SetActive(false);
	}
	/// <summary>
	/// RateAppController shows this menu and then calls startMenuShowConfirm with the message.
	/// </summary>
	public void MenuShowConfirm_Show()
	{
		MenuShowConfirm.menuShowConfirm.gameObject.SetActive(true);
	}
	public void MenuShowConfirm_Hide()
	{
		MenuShowConfirm.menuShowConfirm.gameObject.SetActive(false);
	}
	public void MenuWin_Show()
	{
		MenuWin.menuWin.gameObject.SetActive(true);
	}
	public void MenuWin_Hide()
	{
		MenuWin.menuWin.gameObject.SetActive(false);
	}
	public void LuckyCoins_Show()
	{
		LuckyCoins.luckyCoins.gameObject.SetActive(true);
	}
	public void LuckyCoins_Hide()
	{
		LuckyCoins.luckyCoins.gameObject.SetActive(false);
	}
}
