/*
 * Runs the home menu. Start and startmenuHome set "ScreenCurrent" to 0 and start GameController's
 * button animation coroutines with random timings. Each button handler pairs DelayButton on the
 * pressed button with a 0.1-second coroutine. That coroutine switches menus, opens the
 * leaderboard, shares a link, opens a store URL or shows the language menu.
 */
using UnityEngine;
using System.Collections;

public class MenuHome : MonoBehaviour
{
    public static MenuHome menuHome;

    public GameObject btnPlay;
    public GameObject btnShare;
    public GameObject btnHighScore;
    public GameObject btnRate;
    public GameObject btnMoreGame;
    public GameObject btnLanguage;

    public GameObject ComboBoxTheme_Transparent;
    public GameObject ComboBoxTheme;

    public bool flagComboBoxTheme;

    void Awake()
    {
        menuHome = this;
    }

    void Start()
    {
        startmenuHome();

        // Runs after startmenuHome, so the theme combo box always begins closed with its
        // transparent layer hidden.
        flagComboBoxTheme = false;
        ComboBoxTheme_Transparent.SetActive(false);
    }

    public void startmenuHome()
    {
        // Other menus read this key; MenuHeaderAlert slides its banner in only when the value is
        // 2, so while it is 0 the banner stays out.
        PlayerPrefs.SetInt("ScreenCurrent", 0);

        // Random here is UnityEngine.Random, as this file does not import System; its int overload
        // excludes the maximum, so Range(2, 5) yields 2, 3 or 4.
        StartCoroutine(GameController.gamecontroller.RestartButton(btnPlay, Random.Range(2, 5), Random.Range(3, 10)));
        StartCoroutine(GameController.gamecontroller.RestartButton(btnHighScore, Random.Range(2, 5), Random.Range(5, 15)));
        StartCoroutine(GameController.gamecontroller.RestartButton(btnRate, Random.Range(2, 5), Random.Range(3, 10)));
        StartCoroutine(GameController.gamecontroller.RestartButton(btnShare, Random.Range(2, 5), Random.Range(3, 15)));

        // Unlike the four buttons above, this one goes through the ID-based variant with the name
        // "rotateBtnMoreMenuHome".
        StartCoroutine(GameController.gamecontroller.RestartButtonID(btnMoreGame, "rotateBtnMoreMenuHome", Random.Range(1, 5), Random.Range(5, 15)));

    }


    public void ButtonPlayGame()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnPlay));
        StartCoroutine(DelayButtonPlayGame());
    }
    IEnumerator DelayButtonPlayGame()
    {
        yield return new WaitForSeconds(0.1f);
        // The home menu is hidden before mode selection is shown.
        GameController.gamecontroller.MenuHome_Hide();
        GameController.gamecontroller.MenuModePlay_Show();
    }

    public void ButtonHighScore()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnHighScore));
        StartCoroutine(DelayButtonHighScore());
    }
    IEnumerator DelayButtonHighScore()
    {
        yield return new WaitForSeconds(0.1f);
        GameServices.gameservices.showLeaderBoard();
    }

    public void ButtonRate()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnRate));
        StartCoroutine(DelayButtonRate());
    }
    IEnumerator DelayButtonRate()
    {
        yield return new WaitForSeconds(0.1f);
        // getPathPlatForm receives both the Android and iOS URL fields, and whatever string it
        // returns is opened.
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrlQuick, GameController.gamecontroller.iOSAppUrl));
    }

    public void ButtonShare()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnShare));
        StartCoroutine(DelayButtonShare());
    }
    IEnumerator DelayButtonShare()
    {
        yield return new WaitForSeconds(0.1f);
        GameServices.gameservices.shareLink();
    }

    public void ButtonMoreGame()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnMoreGame));
        StartCoroutine(DelayButtonMoreGame());
    }
    IEnumerator DelayButtonMoreGame()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidMoreAppUrl, GameController.gamecontroller.iOSMoreAppUrl));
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


}
