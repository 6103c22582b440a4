/*
 * Drives the earn-coin panel. startMenuEarnCoin fills the balance and reward labels, restarts the
 * button animations and shows the share button only while checkDateReward returns false for the
 * date saved under "dayNowCheckShare". Each button handler starts GameController's DelayButton on
 * the pressed button plus a short delayed coroutine that does the work. The offer button opens the
 * Tapjoy offerwall behind a three-second spinner. The share button posts a link and, when the date
 * check allows it, grants coinShareReward through processCoin, counts the label up in sumCoin and
 * saves today's date under that key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class MenuEarnCoin : MonoBehaviour
{
    public static MenuEarnCoin menuEarnCoin;

    public GameObject btnClose;
    public GameObject btnBack;

    public GameObject btnEarnCoin1;

    public GameObject btnEarnCoin2;
    public GameObject btnEarnCoin3;

    public GameObject coinIcon;
    public GameObject totalCoin;
    public GameObject iconProcessBtnEarnCoin2;

    public Button objectEarnCoin2;

    public Text txtTotalCoin;
    public Text txtcoinDailyReward;
    public Text txtcoinShareReward;

    public ParticleSystem coinRewardAnimation1;
    public ParticleSystem coinRewardAnimation2;
    public ParticleSystem coinRewardAnimation3;

    void Awake()
    {
        menuEarnCoin = this;
    }

    public void startMenuEarnCoin()
    {
        txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0f).ToString("#,0;(#,0)");

        // text Reward
        txtcoinDailyReward.text = GameController.gamecontroller.coinDailyCrossword.ToString();
        txtcoinShareReward.text = GameController.gamecontroller.coinShareReward.ToString();

        // BtnDailyReward
        StartCoroutine(GameController.gamecontroller.RestartButtonID(btnEarnCoin1, "RotateBtnDailyReward"
            , 1, 4));
        btnEarnCoin1.SetActive(true);
        // btnViewAdsReward
        iconProcessBtnEarnCoin2.SetActive(false);
        btnEarnCoin2.SetActive(true);
        StartCoroutine(GameController.gamecontroller.RestartButtonID(btnEarnCoin2, "RotateBtnViewAdsReward", 1, 2));
        // btnShareReward
        if (!GameController.gamecontroller.checkDateReward(PlayerPrefs.GetString("dayNowCheckShare")))
        {
            btnEarnCoin3.SetActive(true);
            StartCoroutine(GameController.gamecontroller.RestartButtonID(btnEarnCoin3, "RotateBtnShareReward", 1, 4));
        }
        else
        {
            btnEarnCoin3.SetActive(false);
        }

        // check screen current to show Banner Low
        GameController.gamecontroller.ScreenCurrentTemp1 = PlayerPrefs.GetInt("ScreenCurrent");
        GameController.gamecontroller.ScreenCurrentTemp2 = GameController.gamecontroller.ScreenCurrentTemp1;
    }

    public void ButtonClose()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));
        StartCoroutine(DelayButtonClose());
    }
    IEnumerator DelayButtonClose()
    {
        yield return new WaitForSeconds(0.1f);
        GameController.gamecontroller.MenuEarnCoin_Hide();


        // The empty catch swallows any exception from this line, such as an unset countdowntime
        // reference, so the banner call below still runs.
        try
        {
            countDownTime.countdowntime.flagEnableCountDownTime = true;
        }
        catch { }

        // show banner when hide menu earn-coin
        GameServices.gameservices.ShowBannerAd_LowerCenter();
    }

    public void ButtonBackToSetting()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnBack));
        StartCoroutine(DelayButtonBackToSetting());
    }
    IEnumerator DelayButtonBackToSetting()
    {
        yield return new WaitForSeconds(0.1f);
        GameController.gamecontroller.MenuEarnCoin_Hide();
        GameController.gamecontroller.MenuSetting_Show();
    }

    public void ButtonEarnCoin1()
    {
        GameServices.gameservices.HiddenBannerAd_LowerCenter();

        StartCoroutine(GameController.gamecontroller.DelayButton(btnEarnCoin1));
        StartCoroutine(DelaybtnEarnCoin1());
    }
    /// <summary>
    /// Hides the earn-coin, setting and play menus in turn, opens mode selection and calls
    /// ClearDraw.
    /// </summary>
    IEnumerator DelaybtnEarnCoin1()
    {
        yield return new WaitForSeconds(0.1f);
        GameController.gamecontroller.MenuEarnCoin_Hide();
        GameController.gamecontroller.MenuSetting_Hide();
        GameController.gamecontroller.MenuPlay_Hide();
        GameController.gamecontroller.MenuModePlay_Show();
        CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
    }

    public void ButtonEarnCoin2()
    {
        // Without a connection only the alert is shown, and the button keeps its current state.
        if (!GameController.gamecontroller.checkConnection())
        {
            GameController.gamecontroller.MenuShowAlert_Show();
            MenuShowAlert.menuShowAlert.startMenuShowAlert(LanguageController.languageController.noconnectionStr);
        }
        else
        {
            TapjoyManager.tapjoyManager.ShowOfferwall();
            StartCoroutine(GameController.gamecontroller.DelayButton(btnEarnCoin2));
            // The button is swapped for a spinner, and btnEarnCoin2ActiveTrue swaps them back
            // after 3 seconds whatever the offerwall does.
            btnEarnCoin2.SetActive(false);
            iconProcessBtnEarnCoin2.SetActive(true);
            iconProcessBtnEarnCoin2.GetComponent<DOTweenAnimation>().DORestart(false);
            StartCoroutine(btnEarnCoin2ActiveTrue());
        }
    }
    IEnumerator btnEarnCoin2ActiveTrue()
    {
        yield return new WaitForSeconds(3);
        iconProcessBtnEarnCoin2.SetActive(false); 
        btnEarnCoin2.SetActive(true);
    }

    // process btn EarnCoin2 , If It is "NoContentOffer"
    public IEnumerator processNoContentOffer()
    {
        // Public and not started in this class; swaps the video-reward label to its no-content
        // text for 2 seconds, then restores the normal text.
        LanguageController.languageController.txtVideoReward_EarnCoin.text = LanguageController.languageController.temptxtVideoRewardNoContent_EarnCoin;
        yield return new WaitForSeconds(2);
        LanguageController.languageController.txtVideoReward_EarnCoin.text = LanguageController.languageController.temptxtVideoReward_EarnCoin;
    }

    public void ButtonEarnCoin3()
    {
        if (!GameController.gamecontroller.checkConnection())
        {
            GameController.gamecontroller.MenuShowAlert_Show();
            MenuShowAlert.menuShowAlert.startMenuShowAlert(LanguageController.languageController.noconnectionStr);
        }
        else
        {
            StartCoroutine(GameController.gamecontroller.DelayButton(btnEarnCoin3));
            GameServices.gameservices.shareFBLink();
            // The share link is always posted; the coin reward follows only when checkDateReward
            // returns false for the stored date.
            if (!GameController.gamecontroller.checkDateReward(PlayerPrefs.GetString("dayNowCheckShare")))
            {
                StartCoroutine(DelaybtnEarnCoin3());
            }
        }
    }
    IEnumerator DelaybtnEarnCoin3()
    {
        yield return new WaitForSeconds(1f);

        // start sum coin effect
        float tempCoin = PlayerPrefs.GetFloat("totalCoin");
        if (GameController.gamecontroller.processCoin(GameController.gamecontroller.coinShareReward, "sum"))
        {
            btnEarnCoin3.SetActive(false);
            coinRewardAnimation3.Play();
            yield return new WaitForSeconds(0.2f);
            StartCoroutine(sumCoin(tempCoin, GameController.gamecontroller.coinShareReward));
            yield return new WaitForSeconds(0.1f);
            coinRewardAnimation3.Stop();
            yield return new WaitForSeconds(0.8f);
            // Saved only after processCoin succeeds, so a failed grant leaves the stored date
            // unchanged.
            string dayNow = DateTime.Now.ToString("yyyy/MM/dd");
            PlayerPrefs.SetString("dayNowCheckShare", dayNow);
        }

    }

    /// <summary>
    /// Counts the label from coinStart in steps of 10; e.g. 100 plus 25 shows 100, 110 and 120,
    /// then stops once 130 exceeds 125. A negative coinAdd skips the loop.
    /// </summary>
    public IEnumerator sumCoin(float coinStart, float coinAdd)
    {
        SoundController.soundcontroller.playSoundCoinAdd();
        float coinFuture = coinStart + coinAdd;
        while (coinStart <= coinFuture)
        {
            txtTotalCoin.text = coinStart.ToString("#,0;(#,0)");
            coinStart += 10;
            yield return new WaitForSeconds(0.001f);
        }
        // The steps rarely land on the exact sum, so both labels are then set from the saved
        // balance.
        txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0f).ToString("#,0;(#,0)");
        MenuPlay.menuPlay.txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0f).ToString("#,0;(#,0)");

        // The icon and total tweens play forward for 0.2 seconds and then back again, giving a
        // short pulse.
        coinIcon.GetComponent<DOTweenAnimation>().DOPlayForward();
        totalCoin.GetComponent<DOTweenAnimation>().DOPlayForward();

        yield return new WaitForSeconds(0.2f);

        coinIcon.GetComponent<DOTweenAnimation>().DOPlayBackwards();
        totalCoin.GetComponent<DOTweenAnimation>().DOPlayBackwards();
    }

}
