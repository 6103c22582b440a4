/*
 * Shows a timed mission banner. startMenuHeaderAlert activates it, splits the localized alert text
 * on '/' and starts a 120-second timer. If flagShowMenuHeaderAlert is still set when the timer
 * ends, a message is picked, and the banner slides in only when "ScreenCurrent" is 2. It slides
 * back after 7 seconds and is deactivated 1 second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class MenuHeaderAlert : MonoBehaviour
{
    public static MenuHeaderAlert menuHeaderAlert;

    public GameObject ObjectMenuHeaderAlert;

    string[] ArrTextAlertMissionHeader;
    public bool flagShowMenuHeaderAlert;

    void Awake()
    {
        menuHeaderAlert = this;
    }


    public void startMenuHeaderAlert()
    {
        ObjectMenuHeaderAlert.SetActive(true);
        flagShowMenuHeaderAlert = true;

        ArrTextAlertMissionHeader = LanguageController.languageController.tempAlertMissionHeader.Split('/');
        StartCoroutine(Delay_ShowMenuHeaderAlert());
    }
    IEnumerator Delay_ShowMenuHeaderAlert()
    {
        yield return new WaitForSeconds(120);
        // Other code can clear this public flag during the 120 seconds to cancel the alert.
        if (flagShowMenuHeaderAlert)
        {
            if(MenuModePlay.menuModePlay.checkCompeleAllInListDaily())
            {
                // With every daily item complete, a random message from index 1 upward is used,
                // since the int Range excludes the length; otherwise index 0 is used.
                LanguageController.languageController.txtAlertMissionHeader.text = ArrTextAlertMissionHeader[UnityEngine.Random.Range(1, ArrTextAlertMissionHeader.Length)];
            }
            else
            {
                LanguageController.languageController.txtAlertMissionHeader.text = ArrTextAlertMissionHeader[0];
            }
            if (PlayerPrefs.GetInt("ScreenCurrent") == 2)
            {
                MenuHeaderAlert_Show();
            }
        }
    }

    public void MenuHeaderAlert_Show()
    {
        ObjectMenuHeaderAlert.SetActive(true);
        ObjectMenuHeaderAlert.transform.GetComponent<DOTweenAnimation>().DOPlayForward();
        StartCoroutine(Delay_MenuHeaderAlert_HiddenWhenShow());
    }
    IEnumerator Delay_MenuHeaderAlert_HiddenWhenShow()
    {
        yield return new WaitForSeconds(7);
        MenuHeaderAlert_Hidden();
    }

    public void MenuHeaderAlert_Hidden()
    {
        ObjectMenuHeaderAlert.transform.GetComponent<DOTweenAnimation>().DOPlayBackwards();
        StartCoroutine(Delay_MenuHeaderAlert_Hidden());
    }
    IEnumerator Delay_MenuHeaderAlert_Hidden()
    {
        yield return new WaitForSeconds(1);
        ObjectMenuHeaderAlert.SetActive(false);
    }
}
