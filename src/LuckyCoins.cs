/*
 * Runs a three-slot lucky coin draw. startLuckyCoins resets the slots to "?" and shows only the
 * draw button. Pressing that button starts a coroutine chain that reveals the slots one after
 * another. Each slot counts on screen, then draws a weighted value from randomArr and adds it to
 * the shared totalCoin. The chain then shows that total, passes it to processCoin and, when
 * processCoin succeeds, copies the saved balance to the play menu; the close button hides the
 * panel and shows the next-level button.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class LuckyCoins : MonoBehaviour
{

    public static LuckyCoins luckyCoins;

    public Text txtLucky1;
    public Text txtLucky2;
    public Text txtLucky3;

    public Text txtTotal;

    public ParticleSystem coinAddAnimation;

    public GameObject coinLucky1;
    public GameObject coinLucky2;
    public GameObject coinLucky3;

    public GameObject btnLucky;
    public GameObject btnClose;

    public GameObject iconCoin;

    int numCoin1;
    int numCoin2;
    int numCoin3;

    /// <summary>
    /// Weighted coin values: the draw reads only indices 0 to 19, so repeated amounts are likelier,
    /// e.g. 11 of those 20 entries are 2.
    /// </summary>
    int[] randomArr = new int[]{2, 3, 2, 1, 2, 4, 2, 2, 5, 1, 1, 2, 2, 3, 1,10, 2, 2, 2, 2, 2 };
    int totalCoin;

    void Awake()
    {
        luckyCoins = this;
    }

    public void startLuckyCoins()
    {
        txtLucky1.text = "?";
        txtLucky2.text = "?";
        txtLucky3.text = "?";

        txtTotal.text = string.Empty;

        coinLucky1.SetActive(false);
        coinLucky2.SetActive(false);
        coinLucky3.SetActive(false);

        iconCoin.SetActive(false);

        btnClose.SetActive(false);
        btnLucky.SetActive(true);
    }

    public void ButtonLucky()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLucky));
        StartCoroutine(DelayButtonLucky());
    }

    IEnumerator DelayButtonLucky()
    {
        // Reset on every press, because each of the three slots adds its value to this field as it
        // finishes.
        totalCoin = 0;
        yield return new WaitForSeconds(0.5f);
        btnLucky.SetActive(false);
        // The slots start 0.5, 1.2 and 1.9 seconds after the press and run in parallel, so their
        // counting overlaps on screen.
        StartCoroutine(displayNumber(txtLucky1, coinLucky1));
        yield return new WaitForSeconds(0.7f);
        StartCoroutine(displayNumber(txtLucky2, coinLucky2));
        yield return new WaitForSeconds(0.7f);
        StartCoroutine(displayNumber(txtLucky3, coinLucky3));

        // The third slot, the last to finish its 30 frames of counting, shows its coin once it has
        // added its value, so the total waits for that as well as for this wait.
        yield return new WaitForSeconds(1.5f);
        while (!coinLucky3.activeSelf) yield return null;

        txtTotal.text = LanguageController.languageController.tempYouReceive_Coins + "  " + totalCoin + " Coins";

        yield return new WaitForSeconds(0.5f);

        coinAddAnimation.Play();
        SoundController.soundcontroller.playSoundCoinAdd( );
        yield return new WaitForSeconds(0.5f);

        coinAddAnimation.Stop();

        coinLucky1.SetActive(false);
        coinLucky2.SetActive(false);
        coinLucky3.SetActive(false);

        // Add totalCoin
        iconCoin.SetActive(true);
        // The play menu label is refreshed only when processCoin returns true; otherwise it keeps
        // its old text.
        if (GameController.gamecontroller.processCoin(totalCoin, "sum"))
        {
            // "#,0;(#,0)" groups thousands and puts negatives in parentheses, e.g. 12345 shows as
            // 12,345 and -50 as (50).
            MenuPlay.menuPlay.txtTotalCoin.text = PlayerPrefs.GetFloat("totalCoin", 0f).ToString("#,0;(#,0)");
        }

        btnClose.SetActive(true);
    }

    IEnumerator displayNumber(Text txtDisplay, GameObject coinDisplay)
    {
        int luckyNumb = 0;

        for (int i = 0; i<30; i++ )
        {
            txtDisplay.text = i.ToString();
            yield return new WaitForSeconds(0.001f);
        }

        // Qualified because the file also imports System, whose Random would clash; the int
        // overload excludes 20, giving an index from 0 to 19.
        int random = UnityEngine.Random.Range(0, 20);
        luckyNumb = randomArr[random];
        totalCoin += luckyNumb;

        txtDisplay.text = luckyNumb.ToString();
        coinDisplay.SetActive(true);

        SoundController.soundcontroller.playSoundCoin();
    }


    public void ButtonClose()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));
        StartCoroutine(DelayButtonClose());
    }

    IEnumerator DelayButtonClose()
    {
        yield return new WaitForSeconds(0.5f);
        GameController.gamecontroller.LuckyCoins_Hide();

        // Shown right after the panel is hidden, 0.5 seconds after the press.
        MenuWin.menuWin.btnNextLevel.SetActive(true);
    }

}
