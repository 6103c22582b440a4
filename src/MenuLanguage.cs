/*
 * Shows the language panel and marks the active language. Awake runs startMenuLanguage, which
 * hides all nine check marks. It then shows the mark matching LanguageController's tempLanguage
 * and makes that language's button non-interactable. The language buttons do not change
 * tempLanguage. Each one pairs DelayButton with a 0.1-second coroutine that opens the URL
 * getPathPlatForm returns for an Android and an iOS field of that language.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuLanguage : MonoBehaviour
{
    public static MenuLanguage menuLanguage;


    /// <summary>
    /// Buttons and marks are paired by language: the switch below disables the button and shows the
    /// mark of the same language.
    /// </summary>
    public GameObject btnLangEnglish;
    public GameObject btnLangGerman;
    public GameObject btnLangRussia;
    public GameObject btnLangNorway;
    public GameObject btnLangSpanish;
    public GameObject btnLangItalian;
    public GameObject btnLangFrench;
    public GameObject btnLangDutch;
    public GameObject btnLangPortuguese;

    public GameObject chooseEnglish;
    public GameObject chooseGerman;
    public GameObject chooseRussia;
    public GameObject chooseNorway;
    public GameObject chooseSpanish;
    public GameObject chooseItalian;
    public GameObject chooseFrench;
    public GameObject chooseDutch;
    public GameObject choosePortuguese;

    public GameObject btnClose;

    void Awake()
    {
        menuLanguage = this;

        // Called from Awake, so LanguageController.languageController must already be assigned
        // when this Awake runs; the marks are then set before any Start.
        startMenuLanguage();
    }

    public void startMenuLanguage()
    {
        // Clearing every mark first leaves at most one visible after the switch.
        chooseEnglish.SetActive(false);
        chooseGerman.SetActive(false);
        chooseRussia.SetActive(false);
        chooseNorway.SetActive(false);
        chooseSpanish.SetActive(false);
        chooseItalian.SetActive(false);
        chooseFrench.SetActive(false);
        chooseDutch.SetActive(false);
        choosePortuguese.SetActive(false);

        // Matching is exact and case-sensitive; any other value, including null, falls to the
        // default case and marks English.
        switch (LanguageController.languageController.tempLanguage)
        {
            case "English":
                // This method only ever disables a button; the other buttons keep whatever
                // interactable state they already had.
                btnLangEnglish.GetComponent<Button>().interactable = false;
                chooseEnglish.SetActive(true);
                break;
            case "Deutsch":
                btnLangGerman.GetComponent<Button>().interactable = false;
                chooseGerman.SetActive(true);
                break;
            // Each case compares against the name stored in tempLanguage, not the field name, e.g.
            // this text selects the Russia button and mark.
            case "Pусский":
                btnLangRussia.GetComponent<Button>().interactable = false;
                chooseRussia.SetActive(true);
                break;
            case "Norsk":
                btnLangNorway.GetComponent<Button>().interactable = false;
                chooseNorway.SetActive(true);
                break;
            case "Español":
                btnLangSpanish.GetComponent<Button>().interactable = false;
                chooseSpanish.SetActive(true);
                break;
            case "Français":
                btnLangFrench.GetComponent<Button>().interactable = false;
                chooseFrench.SetActive(true);
                break;
            case "Italiano":
                btnLangItalian.GetComponent<Button>().interactable = false;
                chooseItalian.SetActive(true);
                break;
            case "Nederlands":
                btnLangDutch.GetComponent<Button>().interactable = false;
                chooseDutch.SetActive(true);
                break;
            // The "Portugal" value selects the Portuguese button and mark.
            case "Portugal":
                btnLangPortuguese.GetComponent<Button>().interactable = false;
                choosePortuguese.SetActive(true);
                break;
            // Same result as the English case, so an unknown language still shows one mark.
            default:
                btnLangEnglish.GetComponent<Button>().interactable = false;
                chooseEnglish.SetActive(true);
                break;
        }
    }

    public void ButtonClose()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnClose));
        StartCoroutine(DelayButtonClose());
    }

    /// <summary>
    /// Closing hides the panel after 0.1 seconds and leaves the marks and buttons as they are.
    /// </summary>
    IEnumerator DelayButtonClose()
    {
        yield return new WaitForSeconds(0.1f);
        GameController.gamecontroller.MenuLanguage_Hide();
    }

    #region LanguageLink

    /// <summary>
    /// Pressing a language opens that language's URL after 0.1 seconds; the marks and tempLanguage
    /// are left unchanged.
    /// </summary>
    public void btnLanguageEnglish()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangEnglish));
        StartCoroutine(DelaybtnLanguageEnglish());
    }
    IEnumerator DelaybtnLanguageEnglish()
    {
        yield return new WaitForSeconds(0.1f);
        // The Android field goes first and the iOS field second, matching the order used in the
        // other language handlers.
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppEnglish, GameController.gamecontroller.iOSAppEnglish));
    }

    public void btnLanguageGerman()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangGerman));
        StartCoroutine(DelaybtnLanguageGerman());
    }
    IEnumerator DelaybtnLanguageGerman()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppGerman, GameController.gamecontroller.iOSAppGerman));
    }

    public void btnLanguageRussia()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangRussia));
        StartCoroutine(DelaybtnLanguageRussia());
    }
    IEnumerator DelaybtnLanguageRussia()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppRussia, GameController.gamecontroller.iOSAppRussia));
    }


    public void btnLanguageNorway()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangNorway));
        StartCoroutine(DelaybtnLanguageNorway());
    }
    IEnumerator DelaybtnLanguageNorway()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppNorway, GameController.gamecontroller.iOSAppNorway));
    }

    /// <summary>
    /// The handler, its coroutine and both URL fields use the "Spainish" spelling, so any reference
    /// to them must match it as written.
    /// </summary>
    public void btnLanguageSpainish()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangSpanish));
        StartCoroutine(DelaybtnLanguageSpainish());
    }
    IEnumerator DelaybtnLanguageSpainish()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppSpainish, GameController.gamecontroller.iOSAppSpainish));
    }

    public void btnLanguageItalian()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangItalian));
        StartCoroutine(DelaybtnLanguageItalian());
    }
    IEnumerator DelaybtnLanguageItalian()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppItalian, GameController.gamecontroller.iOSAppItalian));
    }

    public void btnLanguageFrench()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangFrench));
        StartCoroutine(DelaybtnLanguageFrench());
    }
    IEnumerator DelaybtnLanguageFrench()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppFrench, GameController.gamecontroller.iOSAppFrench));
    }

    public void btnLanguageDutch()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangDutch));
        StartCoroutine(DelaybtnLanguageDutch());
    }
    IEnumerator DelaybtnLanguageDutch()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppDutch, GameController.gamecontroller.iOSAppDutch));
    }
      
    /// <summary>
    /// Uses the Portuguese fields, which the switch above reaches through the "Portugal" value.
    /// </summary>
    public void btnLanguagePortuguese()
    {
        StartCoroutine(GameController.gamecontroller.DelayButton(btnLangPortuguese));
        StartCoroutine(DelaybtnLanguagePortuguese());
    }
    IEnumerator DelaybtnLanguagePortuguese()
    {
        yield return new WaitForSeconds(0.1f);
        Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppPortuguese, GameController.gamecontroller.iOSAppPortuguese));
    }

    #endregion

}
