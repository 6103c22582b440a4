/*
 * Loads localized UI text from an XML asset at Awake and writes it into Unity Text labels and
 * public string fields. setLanguage parses every element named language into a dictionary of known
 * child tags and appends each dictionary to a list. It then reads the entry at languageID to fill
 * the labels, and resetQuestion_Play later re-reads one entry from that same list. languageID is
 * never assigned in this class, so it stays 0 and the first parsed element supplies all text.
 * Every label reference must be set before Awake, since setLanguage writes to them directly.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

public class LanguageController : MonoBehaviour {

	/// <summary>
	/// Singleton handle set in Awake; the last instance to wake owns it.
	/// </summary>
	public static LanguageController languageController;
	/// <summary>
	/// XML source; its text must parse as a document, or LoadXml throws and no label is filled.
	/// </summary>
	public TextAsset languageXml;

	/// <summary>
	/// One dictionary per parsed language element, in document order; index languageID picks the
	/// active one. It is only appended to, never cleared.
	/// </summary>
	private List<Dictionary<string, string> > languages = new List<Dictionary<string, string> > ();
	/// <summary>
	/// Scratch dictionary for the element being parsed; after the loop it refers to the last one
	/// added.
	/// </summary>
	private Dictionary<string, string> obj;
	/// <summary>
	/// Private and never assigned here, so it holds the default 0.
	/// </summary>
	private int languageID;

	/// <summary>
	/// Shared out-parameter for lookups whose value only goes to a label; each TryGetValue
	/// overwrites it, and it is null when the key is absent.
	/// </summary>
	public string tempStr;

	//Alert
	public string remindtitleStr, remindscripbeStr, noconnectionStr;
	public string ratetitleStr, ratedescripbeStr;

	//Menu Mode Play
	public string tempModeFreeStyle, tempModeLevel;
	public Text txtModeFreeStyle, txtModeLevel, txtDailyPuzzle;

	//Menu Home
	public Text txtButtonPlay_Home, txtButtonHighScore_Home, txtButtonRate_Home, txtButtonShare_Home, txtButtonTheme_Home;
	/// <summary>
	/// Keeps the theme text in its original case; the home button also shows it without
	/// upper-casing.
	/// </summary>
	public string tempTheme;

	//Menu Play
	public Text txtButtonMore_ModePlay;
	public Text txtScore_Play, txtQuestion_Play;
	public string temptxtHintAll_Play;
	public string tempConfirmDelete;

	//MenuWin
	public Text txtWin_Win;
	public Text txtButtonNextLevel_Win, txtButtonLucky;
	public string tempButtonNewGame_Win;

	//EarnCoin
	public Text txtEarnCoin_EarnCoin;
	public Text txtDailyReward_EarnCoin, txtVideoReward_EarnCoin, txtShareReward_EarnCoin;
	public string temptxtVideoReward_EarnCoin;
	public string temptxtVideoRewardNoContent_EarnCoin;
	public Text txtYouHave_EarnCoin;

	//Setting
	public Text txtSettings_Setting;
	public Text txtButtonStore_Setting, txtButtonHighScore_Setting, txtButtonMore_Setting, txtButtonTheme_Setting, txtButtonEarnCoin_Setting;

	//Store
	public Text txtCoins_Store;
	public Text txtYouHave_Store, txtFreeCoin_Store, txtCurrency1_Store, txtCurrency2_Store, txtCurrency3_Store, txtCurrency4_Store, txtBestValue_Store;
	public Text txtBuyPrice1_Store, txtBuyCoin1_Store, txtBuyPrice2_Store, txtBuyCoin2_Store, txtBuyPrice3_Store, txtBuyCoin3_Store, txtBuyPrice4_Store, txtBuyCoin4_Store;

	/// <summary>
	/// These strings are filled by setLanguage and kept as strings rather than written to a label
	/// here.
	/// </summary>
	public string tempYouHave_Coins, tempYouReceive_Coins;
	public string tempButtonNextGame_Win;
	public string tempWin_Win, tempLose_Win;
	public string tempModeDaily, tempAlertMissionHeader;
	public Text txtErrorAlert, txtAlertMissionHeader;
	public Text txtLanguage_Language, txtLanguageEnglish_Language, txtLanguageGerman_Language, txtLanguageRussian_Language, txtLanguageNorway_Language, txtLanguageSpanish_Language, txtLanguageItalia_Language, txtLanguageFrench_Language, txtLanguageDutch_Language, txtLanguagePortuguese_Language;

	public string tempLanguage;

	/// <summary>
	/// Coin amounts parsed from buyCoin1 to buyCoin4; 0 when the text is missing or not a number.
	/// </summary>
	public float tempBuyCoin1_Store, tempBuyCoin2_Store, tempBuyCoin3_Store, tempBuyCoin4_Store;

	/// <summary>
	/// Runs before any Start, so the labels hold localized text by the first frame.
	/// </summary>
	void Awake(){
		languageController = this;
		setLanguage ();
	}
	/// <summary>
	/// Each call parses the whole XML again and appends more dictionaries, but index languageID
	/// still points into the entries from the first call.
	/// </summary>
	public void setLanguage(){
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.LoadXml (languageXml.text);

		// GetElementsByTagName matches elements named language at any depth, in document order, so
		// each match becomes one entry.
		XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName ("language");

		foreach(XmlNode nodeNew in xmlNodeList){
			XmlNodeList listNodeChild = nodeNew.ChildNodes;

			// A fresh dictionary per element keeps the languages apart; reusing one would mix
			// their strings.
			obj = new Dictionary<string, string>();

			// Only the child tags tested below are stored, and any other tag is skipped. Add
			// throws ArgumentException if one element repeats a stored tag, which ends setLanguage
			// before any label is set.
			foreach(XmlNode nodeChild in listNodeChild){
				if(nodeChild.Name == "language"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguageEnglish"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguageGerman"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguageRussian"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguageNorway"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguageSpanish"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguageItalia"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguageFrench"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguageDutch"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameLanguagePortuguese"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nameGame"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "play"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "highScore"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "rateMe"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "share"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "music"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "sound"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "more"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "confirmContinue"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "continueGame"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "score"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "reward"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "nextLevel"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "newGame"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "win"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "lose"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "question"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "coins"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "currency"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "bestValue"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "youHave"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "youReceive"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "settings"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "store"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "languageGame"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "theme"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "mode"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "modeFreeStyle"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "modeLevel"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "dailypuzzle"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "earnCoin"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "lucky"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "dailyReward"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "dailyCPI"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "dailyCPINoContent"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "dailyShare"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "remindtitle"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "remindscripbe"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "ratetitle"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "ratedescripbe"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "noconnection"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "erroralert"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "alertmission"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "confirmDelete"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "buyPrice1"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "buyCoin1"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "buyPrice2"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "buyCoin2"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "buyPrice3"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "buyCoin3"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "buyPrice4"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
				if(nodeChild.Name == "buyCoin4"){
					obj.Add(nodeChild.Name, nodeChild.InnerText);
				}
			}
			// The dictionary is appended even when no known tag matched, so an element's position
			// in the file is its index.
			languages.Add (obj);
		}
		//Menu Home
		languages [languageID].TryGetValue ("play", out tempStr);
		// ToUpper uses the current culture. If the key is missing, tempStr is null and this throws
		// NullReferenceException, leaving the later labels unset.
		txtButtonPlay_Home.text = tempStr.ToUpper();
		languages [languageID].TryGetValue ("highScore", out tempStr);
		txtButtonHighScore_Home.text = tempStr.ToUpper();
		languages [languageID].TryGetValue ("rateMe", out tempStr);
		txtButtonRate_Home.text = tempStr.ToUpper();
		languages [languageID].TryGetValue ("share", out tempStr);
		txtButtonShare_Home.text = tempStr.ToUpper();
		languages [languageID].TryGetValue ("theme", out tempStr);
		// Theme text is shown as written, not upper-cased, unlike the other home buttons.
		txtButtonTheme_Home.text = tempStr;
		tempTheme = tempStr;

		//Mode
		languages [languageID].TryGetValue ("modeFreeStyle", out tempStr);
		txtModeFreeStyle.text = tempStr.ToUpper ();
		// The label is upper-case while tempModeFreeStyle keeps the original casing.
		tempModeFreeStyle = tempStr;
		languages [languageID].TryGetValue ("modeLevel", out tempStr);
		txtModeLevel.text = tempStr.ToUpper ();
		tempModeLevel = tempStr;
		// The out target here is the public field itself, so tempModeDaily keeps the original
		// casing while the label shows it upper-cased.
		languages [languageID].TryGetValue ("dailypuzzle", out tempModeDaily);
		txtDailyPuzzle.text = tempModeDaily.ToUpper ();

		//Score - Play
		languages [languageID].TryGetValue ("score", out tempStr);
		txtScore_Play.text = tempStr;

		//Question
		languages [languageID].TryGetValue ("question", out tempStr);
		txtQuestion_Play.text = tempStr;

		//Win
		languages [languageID].TryGetValue ("win", out tempWin_Win);
		languages [languageID].TryGetValue ("lose", out tempLose_Win);

		//Button Lucky
		languages [languageID].TryGetValue ("lucky", out tempStr);
		txtButtonLucky.text = tempStr.ToUpper();

		//Button New Game
		languages [languageID].TryGetValue ("nextLevel", out tempButtonNextGame_Win);
		languages [languageID].TryGetValue ("newGame", out tempButtonNewGame_Win);

		//Receive
		languages [languageID].TryGetValue ("youReceive", out tempYouReceive_Coins);

		languages [languageID].TryGetValue ("settings", out tempStr);
		txtSettings_Setting.text = tempStr.ToUpper();

		//Setting Button
		languages [languageID].TryGetValue ("store", out tempStr);
		txtButtonStore_Setting.text = tempStr.ToUpper();
		// The store key feeds both the settings Store button and the store screen's title label.
		txtCoins_Store.text = tempStr.ToUpper ();
		languages [languageID].TryGetValue ("highScore", out tempStr);
		txtButtonHighScore_Setting.text = tempStr.ToUpper();
		languages [languageID].TryGetValue ("more", out tempStr);
		txtButtonMore_Setting.text = tempStr.ToUpper();
		// Same text, upper-cased on the settings screen but left as written on the mode-play
		// screen.
		txtButtonMore_ModePlay.text = tempStr;
		languages [languageID].TryGetValue ("theme", out tempStr);
		txtButtonTheme_Setting.text = tempStr;
		languages [languageID].TryGetValue ("earnCoin", out tempStr);
		txtButtonEarnCoin_Setting.text = tempStr.ToUpper();

		//Alert
		languages [languageID].TryGetValue ("remindtitle", out remindtitleStr);
		languages [languageID].TryGetValue ("remindscripbe", out remindscripbeStr);
		languages [languageID].TryGetValue ("ratetitle", out ratetitleStr);
		languages [languageID].TryGetValue ("ratedescripbe", out ratedescripbeStr);
		languages [languageID].TryGetValue ("noconnection", out noconnectionStr);
		languages [languageID].TryGetValue ("erroralert", out tempStr);
		txtErrorAlert.text = tempStr;
		languages [languageID].TryGetValue ("confirmDelete", out tempConfirmDelete);
		languages [languageID].TryGetValue ("alertmission", out tempAlertMissionHeader);

		//Store
		languages [languageID].TryGetValue ("youHave", out tempYouHave_Coins);
		// One youHave string serves both the store and the earn-coin screens.
		txtYouHave_Store.text = tempYouHave_Coins;
		txtYouHave_EarnCoin.text = tempYouHave_Coins;

		//Currency
		languages [languageID].TryGetValue ("currency", out tempStr);
		txtCurrency1_Store.text = tempStr;
		txtCurrency2_Store.text = tempStr;
		txtCurrency3_Store.text = tempStr;
		txtCurrency4_Store.text = tempStr;
		//Best Value
		languages [languageID].TryGetValue ("bestValue", out tempStr);
		txtBestValue_Store.text = tempStr;
		//Buy Price1
		languages [languageID].TryGetValue ("buyPrice1", out tempStr);
		txtBuyPrice1_Store.text = tempStr;
		//Buy Coin1
		languages [languageID].TryGetValue ("buyCoin1", out tempStr);
		// The text is parsed to a float so the amount can be reformatted. Format #,0;(#,0) rounds
		// to a whole number with group separators and wraps negatives in parentheses: in an en-US
		// culture 12500 becomes 12,500, 1234.6 becomes 1,235 and -300 becomes (300).
		tempBuyCoin1_Store = GetFloat(tempStr, 0.0f);
		txtBuyCoin1_Store.text = tempBuyCoin1_Store.ToString("#,0;(#,0)");
		//Buy Price2
		languages [languageID].TryGetValue ("buyPrice2", out tempStr);
		txtBuyPrice2_Store.text = tempStr;
		//Buy Coin2
		languages [languageID].TryGetValue ("buyCoin2", out tempStr);
		tempBuyCoin2_Store = GetFloat(tempStr, 0.0f);
		txtBuyCoin2_Store.text = tempBuyCoin2_Store.ToString("#,0;(#,0)");
		//Buy Price3
		languages [languageID].TryGetValue ("buyPrice3", out tempStr);
		txtBuyPrice3_Store.text = tempStr;
		//Buy Coin3
		languages [languageID].TryGetValue ("buyCoin3", out tempStr);
		tempBuyCoin3_Store = GetFloat(tempStr, 0.0f);
		txtBuyCoin3_Store.text = tempBuyCoin3_Store.ToString("#,0;(#,0)");
		//Buy Price4
		languages [languageID].TryGetValue ("buyPrice4", out tempStr);
		txtBuyPrice4_Store.text = tempStr;
		//Buy Coin4
		languages [languageID].TryGetValue ("buyCoin4", out tempStr);
		tempBuyCoin4_Store = GetFloat (tempStr, 0.0f);
		txtBuyCoin4_Store.text = tempBuyCoin4_Store.ToString("#,0;(#,0)");

		//EarnCoin
		languages [languageID].TryGetValue ("earnCoin", out tempStr);
		// earnCoin is read a second time here; the settings button above received the same
		// upper-cased text.
		txtEarnCoin_EarnCoin.text = tempStr.ToUpper();
		languages [languageID].TryGetValue ("dailyReward", out tempStr);
		txtDailyReward_EarnCoin.text = tempStr;
		// The dailyCPI text fills the earn-coin video row and the store's free-coin label, and is
		// kept in temptxtVideoReward_EarnCoin.
		languages [languageID].TryGetValue ("dailyCPI", out temptxtVideoReward_EarnCoin);
		txtVideoReward_EarnCoin.text = temptxtVideoReward_EarnCoin;
		txtFreeCoin_Store.text = temptxtVideoReward_EarnCoin;
		// The no-content variant is only stored, not shown here.
		languages [languageID].TryGetValue ("dailyCPINoContent", out temptxtVideoRewardNoContent_EarnCoin);
		languages [languageID].TryGetValue ("dailyShare", out tempStr);
		txtShareReward_EarnCoin.text = tempStr;

		//Language
		languages [languageID].TryGetValue ("language", out tempLanguage);
		languages [languageID].TryGetValue ("languageGame", out tempStr);
		txtLanguage_Language.text = tempStr.ToUpper();
		// Each nameLanguage key labels one entry of the language list, written in the active
		// language.
		languages [languageID].TryGetValue ("nameLanguageEnglish", out tempStr);
		txtLanguageEnglish_Language.text = tempStr;
		languages [languageID].TryGetValue ("nameLanguageGerman", out tempStr);
		txtLanguageGerman_Language.text = tempStr;
		languages [languageID].TryGetValue ("nameLanguageRussian", out tempStr);
		txtLanguageRussian_Language.text = tempStr;
		languages [languageID].TryGetValue ("nameLanguageNorway", out tempStr);
		txtLanguageNorway_Language.text = tempStr;
		languages [languageID].TryGetValue ("nameLanguageSpanish", out tempStr);
		txtLanguageSpanish_Language.text = tempStr;
		languages [languageID].TryGetValue ("nameLanguageItalia", out tempStr);
		txtLanguageItalia_Language.text = tempStr;
		languages [languageID].TryGetValue ("nameLanguageFrench", out tempStr);
		txtLanguageFrench_Language.text = tempStr;
		languages [languageID].TryGetValue ("nameLanguageDutch", out tempStr);
		txtLanguageDutch_Language.text = tempStr;
		languages [languageID].TryGetValue ("nameLanguagePortuguese", out tempStr);
		txtLanguagePortuguese_Language.text = tempStr;
	}
	/// <summary>
	/// Parses with the current culture's number format. float.TryParse stores 0 in value when
	/// parsing fails or the text is null, so the result is 0 in those cases; every caller passes
	/// 0.0f as the default.
	/// </summary>
	private float GetFloat(string stringValue, float defaultValue)
	{
		float value = defaultValue;
		
		float.TryParse(stringValue, out value);
		
		return value;
	}
	/// <summary>
	/// Restores the question label from the active language. setLanguage must have filled languages
	/// first, or indexing the empty list throws.
	/// </summary>
	public void resetQuestion_Play(){
		languages [languageID].TryGetValue ("question", out tempStr);
		txtQuestion_Play.text = tempStr;
	}
}
