/*
 * Drives the mode-selection screen: its buttons start Level, FreeStyle or Daily play by storing
 * the mode in PlayerPrefs "ItemSelectedMode" and calling startButtonPlay, which opens the play
 * screen. Daily puzzles are kept as Daily elements in ListDailyMisson.xml under GameController's
 * path, seven when generated, with name 1 carrying the newest date. startMenuModePlay first rolls
 * that file forward to today with processUpdateListDaily, then readDailyListXMLToView rebuilds the
 * rows from it. A row click goes through processClickDailyPuzzle, which remembers the chosen
 * puzzle in tempDailyCurrent and tempDailyCurrentLevel for WinDailyPuzzle.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using System;
using DG.Tweening;

public class MenuModePlay : MonoBehaviour 
{
	public static MenuModePlay menuModePlay;
	public GameObject btnLevelMode;
	public GameObject btnFreeStyleMode;
	public GameObject btnHome;

	public GameObject WrapDailyItem;
	public GameObject prefabItemDaily;
	public GameObject ItemDaily;
	public Sprite iconDailyDownload;
	public Sprite iconDailyPlay;
	public Sprite iconDailyDone;
	public Sprite iconDailyProcess;
	public Sprite bgDaily1;
	public Sprite bgDaily2;
	public Sprite bgDaily3;

	/// <summary>
	/// Set by processClickDailyPuzzle and read by WinDailyPuzzle: the daily name to mark done and
	/// the level file used as the PlayerPrefs key for its save flag.
	/// </summary>
	public string tempDailyCurrent;
	public string tempDailyCurrentLevel;

	/// <summary>
	/// Level file names in the daily list, refilled by readDailyListXMLToView and added to by both
	/// generators, so a random pick is redrawn until it is not in here.
	/// </summary>
	private List<string> arrayLevelCurrent = new List<string>();
	/// <summary>
	/// True unless the last readDailyListXMLToView met a download or play row; it starts true, so
	/// it also reads true before any list has been drawn.
	/// </summary>
	private bool completeAllDailyMission = true;

	public Text txtLevel;

	void Awake ()
	{
		menuModePlay = this;
	}

	public void startMenuModePlay()
	{
		// The flag marks that the XML file has been written once; when it is missing, the file is
		// created, the flag set, and the method calls itself so the first branch runs on the fresh
		// file.
		if(PlayerPrefs.GetInt("StageXMLListDaily", 0) == 1)
		{		
			try
			{
				processUpdateListDaily();
				readDailyListXMLToView();
			}
			catch
			{
				File.WriteAllText(GameController.gamecontroller.getPath() +"/ListDailyMisson.xml",CreateDailyListXML());
				readDailyListXMLToView();
			}
		}
		else
		{
			File.WriteAllText(GameController.gamecontroller.getPath() +"/ListDailyMisson.xml",CreateDailyListXML());
			PlayerPrefs.SetInt("StageXMLListDaily",1);
			startMenuModePlay();
		}

		txtLevel.text = PlayerPrefs.GetInt("levelSaveLevel", 1).ToString();
	}

	public void readDailyListXMLToView()
	{
		ClearListItemDaily();
		arrayLevelCurrent.Clear();
		completeAllDailyMission = true;
		// Ends as the last List element's child count times 150, used as the content height.
		float countItem = 0;
		string path = GameController.gamecontroller.getPath() +"/ListDailyMisson.xml";
		using XmlReader textReader = XmlReader.Create(path);
		XmlDocument doc = new XmlDocument ();
		doc.Load(textReader);
		
		XmlNodeList lists = doc.GetElementsByTagName("List");
		
		for (int i = 0; i < lists.Count; i++)
		{
			XmlNode list = lists.Item(i);
			XmlNodeList listContents = list.ChildNodes;

			for (int j = 0; j < listContents.Count; j++)
			{	
				XmlNode listContent = listContents.Item(j);

				ItemDaily = Instantiate(prefabItemDaily,new Vector2(0,0), Quaternion.identity) as GameObject;
				ItemDaily.transform.parent = WrapDailyItem.transform;
				ItemDaily.transform.localScale = new Vector3(1,1,1);
				// Rows stack 150 units apart downward, so with seven rows the last sits at y =
				// -900 and the content height becomes 1050.
				ItemDaily.transform.localPosition = new Vector3(0, (j*-150),0);

				// Backgrounds alternate by row index; a done row has its background replaced with
				// bgDaily3 below.
				if(j%2 == 0)
				{
					ItemDaily.GetComponent<Button>().image.sprite = bgDaily1;
				}
				else
				{
					ItemDaily.GetComponent<Button>().image.sprite = bgDaily2;
				}
				
				// The "#" prefix written here is what DownloadDailyPuzzle compares against to find
				// the row again.
				ItemDailyPuzzle.itemDailyPuzzle.txtDailyName.text = "#"+ listContent.Attributes["name"].Value;				
				ItemDailyPuzzle.itemDailyPuzzle.dailyPuzzleNumber = listContent.Attributes["name"].Value;
				// The date was written with ToShortDateString and is parsed back with
				// Convert.ToDateTime, both under the current culture, then shown as abbreviated
				// month, day and four-digit year.
				ItemDailyPuzzle.itemDailyPuzzle.txtDailyDate.text = Convert.ToDateTime(listContent.Attributes["date"].Value).ToString("MMM. d, yyyy");
				ItemDailyPuzzle.itemDailyPuzzle.fileNameDataForDaily = listContent.Attributes["file"].InnerText;

				arrayLevelCurrent.Add(listContent.Attributes["file"].InnerText);
					
				string dailyPuzzleStatus = listContent.Attributes["status"].InnerText;
				ItemDailyPuzzle.itemDailyPuzzle.dailyPuzzleStatus = dailyPuzzleStatus;

				// Any status other than these three keeps the prefab's icon and leaves
				// completeAllDailyMission unchanged.
				if(dailyPuzzleStatus == "download")
				{
					ItemDailyPuzzle.itemDailyPuzzle.iconStatusDaily.sprite = iconDailyDownload;
					completeAllDailyMission = false;		
				}
				else if(dailyPuzzleStatus == "play")
				{					
					ItemDailyPuzzle.itemDailyPuzzle.iconStatusDaily.sprite = iconDailyPlay;
					completeAllDailyMission = false;
				}
				else if(dailyPuzzleStatus == "done")
				{
					ItemDailyPuzzle.itemDailyPuzzle.iconStatusDaily.sprite = iconDailyDone;
					ItemDaily.GetComponent<Button>().image.sprite = bgDaily3;
				}
			}
			countItem = listContents.Count * 150f;
		}
		ResizeListData(countItem);
	}

	/// <summary>
	/// Builds the XML text for seven Daily entries, name 1 dated today and name 7 six days back,
	/// all with status download. arrayLevelCurrent is not cleared first, so level names it still
	/// holds from an earlier list are avoided as well.
	/// </summary>
	public string CreateDailyListXML()
	{
		string stringXMLContent = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<List>"+"\n";
		DateTime date = DateTime.Now;
		int randomNumber = 1 ;
		string fileNameNew = String.Empty;

		for(int i=0; i<7; i++)
		{				
			stringXMLContent += "<Daily" + " name=\"" + (i+1) + "\"";
			stringXMLContent += " date=\"" + date.AddDays(-i).ToShortDateString() + "\"";			
			stringXMLContent += " status=\"download\"";

			//random;
			do 
			{
				randomNumber = ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel ();
				fileNameNew = "level_"+randomNumber;
			}while (arrayLevelCurrent.Contains(fileNameNew));
			arrayLevelCurrent.Add(fileNameNew);
			
			stringXMLContent += " file=\"" + fileNameNew + "\"" + "/>"+"\n";
		}
		stringXMLContent += "</List>";

		return stringXMLContent;
	}

	public void ClearListItemDaily()
	{
		// Destroy takes effect at the end of the frame, so the old rows are gone by the next one.
		GameObject[] result = GameObject.FindGameObjectsWithTag("DailyItemInList");
		
		foreach (GameObject gameObj in result) 
		{		
			Destroy(gameObj);
		}
	}
 
	public void ResizeListData(float heightOfList)
	{
		RectTransform ListData = WrapDailyItem.GetComponent<RectTransform>();
		// Width stays at 1020; only the height follows the row count.
		ListData.sizeDelta = new Vector2(1020, heightOfList);
	}

	public void processClickDailyPuzzle(string dailyPuzzleNumber,string dailyPuzzleStatus,string fileNameDataForDaily)
	{
		tempDailyCurrent = dailyPuzzleNumber;
		tempDailyCurrentLevel = fileNameDataForDaily;

		// A done row falls through both branches, so clicking it does nothing.
		if(dailyPuzzleStatus == "download")
		{
			if(!GameController.gamecontroller.checkConnection())
			{
				GameController.gamecontroller.MenuShowAlert_Show();
				MenuShowAlert.menuShowAlert.startMenuShowAlert(LanguageController.languageController.noconnectionStr);
			}
			else
			{			
				DownloadDailyPuzzle(dailyPuzzleNumber);
			}
		}
		else if(dailyPuzzleStatus == "play")
		{
			PlayDailyPuzzle(dailyPuzzleNumber,fileNameDataForDaily);
		}	
	}

	public void PlayDailyPuzzle(string dailyPuzzleNumber,string fileNameDataForDaily)
	{
		PlayerPrefs.SetString("ItemSelectedMode","Daily");
		startButtonPlay(fileNameDataForDaily);
	}

	public void WinDailyPuzzle()
	{
		// Both values come from the most recent processClickDailyPuzzle call.
		editNodeXML(tempDailyCurrent,"done");

		// for save game
		PlayerPrefs.SetInt(tempDailyCurrentLevel, 1);
	}

	public void DownloadDailyPuzzle(string dailyPuzzleNumber)
	{
		// Finds the row whose child 0 text equals "#" plus the name, as set in
		// readDailyListXMLToView, and swaps its child 2 icon for the animated process icon.
		for (int i=0; i<WrapDailyItem.transform.childCount; i++ ) 
		{	
			if(WrapDailyItem.transform.GetChild(i).GetChild(0).GetComponent<Text>().text == "#"+dailyPuzzleNumber)
			{
				WrapDailyItem.transform.GetChild(i).GetChild(2).GetComponent<Image>().sprite = iconDailyProcess;
				WrapDailyItem.transform.GetChild(i).GetChild(2).GetComponent<DOTweenAnimation>().DORestart();
			}
		}
		
		// The file changes to play at once, but the rows are redrawn only after two seconds, so
		// the process icon shows until then.
		editNodeXML(dailyPuzzleNumber,"play");
		StartCoroutine(DelayDownloadDailyPuzzle());
	}

	public IEnumerator DelayDownloadDailyPuzzle()
	{
		yield return new WaitForSeconds(2f);
		readDailyListXMLToView();
	}

	public void editNodeXML(string dailyPuzzleNumber,string dailyPuzzleStatus)
	{
		string path = GameController.gamecontroller.getPath() +"/ListDailyMisson.xml";
		XmlDocument xd = new XmlDocument();
		xd.Load (path);
		XmlNode node = xd.SelectSingleNode("List/Daily[@name=\"" + dailyPuzzleNumber + "\"]");
		node.Attributes["status"].Value = dailyPuzzleStatus;
		xd.Save (path);
	}

	/// <summary>
	/// Shifts the stored list so name 1 again carries today's date; the gap n is the whole days,
	/// truncated, between today's midnight and name 1's date.
	/// </summary>
	public void processUpdateListDaily()
	{	
		string path = GameController.gamecontroller.getPath() +"/ListDailyMisson.xml";
		XmlDocument xd = new XmlDocument();
		xd.Load (path);
		XmlNode node = xd.SelectSingleNode("List/Daily[@name=\"" + 1 + "\"]");
		DateTime dateFirstInList = Convert.ToDateTime(node.Attributes["date"].Value);

		//get date curret device;
		DateTime dateCurrent = DateTime.Now;
		DateTime dateCurrentShortDateString = Convert.ToDateTime(dateCurrent.ToShortDateString());

		//get day after
		int numberDayAfter = (int)(dateCurrentShortDateString - dateFirstInList).TotalDays;

		// A gap of zero or less, the same day or an earlier clock, leaves the file untouched and
		// unsaved.
		if(numberDayAfter <= 0)
		{
			// nothing to do;
		}
		else if(numberDayAfter > 0 && numberDayAfter < 7)
		{
			// Drops the n oldest entries, names 7 down to 8 - n, deleting their save files and
			// taking their level names out of arrayLevelCurrent.
			for (int k = 7; k > (7-numberDayAfter); k--) 
			{
				XmlNode node1 = xd.SelectSingleNode ("List/Daily[@name=\"" + k + "\"]");
				string valueFile = node1.Attributes["file"].Value;
				deleteFileItem(valueFile);
				try
				{
					// List.Remove returns false for an absent item rather than throwing.
					arrayLevelCurrent.Remove(valueFile);
				}
				catch
				{
				}
				var nodes = xd.SelectNodes ("List/Daily[@name=\"" + k + "\"]");
				nodes [0].ParentNode.RemoveChild (nodes [0]);	
			}
			
			//edit name node
			int nameOld=7-numberDayAfter ;
			// Renames the survivors up by n from the highest down: with n = 2, 5→7, 4→6, 3→5, 2→4,
			// 1→3. Going downward means each target name is already free, so the name lookup never
			// meets two entries with one name.
			for (int j = 7; j > numberDayAfter; j--) 
			{
				XmlNode node1 = xd.SelectSingleNode ("List/Daily[@name=\"" + nameOld + "\"]");
				node1.Attributes ["name"].Value = j.ToString ();
				nameOld--;
			}
			
			//create node
			for (int i = numberDayAfter; i > 0; i--) 
			{			
				XmlNode root = xd.SelectSingleNode ("//List");
				XmlNode node1 = xd.CreateNode (XmlNodeType.Element, "Daily", null);			
				
				XmlAttribute nameID = xd.CreateAttribute ("name");
				nameID.Value = i.ToString ();
				
				XmlAttribute getDate = xd.CreateAttribute ("date");
				// With n = 2, i = 2 gets the old first date plus one day and i = 1 plus two, which
				// is today; inserting each before the first child leaves names 1, 2, 3 in document
				// order.
				getDate.Value = dateFirstInList.AddDays (numberDayAfter - (i - 1)).ToShortDateString ();
				
				XmlAttribute getStatus = xd.CreateAttribute ("status");
				getStatus.Value = "download";

				XmlAttribute getFileData = xd.CreateAttribute("file");
				int randomFileData = 1;
				string fileNameNew = string.Empty;
				do
				{
					randomFileData = ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel ();
					fileNameNew = "level_"+randomFileData;
				}while (arrayLevelCurrent.Contains(fileNameNew) || xd.SelectSingleNode("List/Daily[@file=\"" + fileNameNew + "\"]") != null);
				arrayLevelCurrent.Add(fileNameNew);
				getFileData.Value = fileNameNew;
				
				node1.Attributes.Append (nameID);
				node1.Attributes.Append (getDate);
				node1.Attributes.Append (getStatus);
				node1.Attributes.Append (getFileData);				
				
				root.InsertBefore (node1, root.FirstChild);		
			}
			xd.Save (path);
		}
		else
		{
			// A gap of seven days or more deletes the saves of all seven entries and then replaces
			// the whole list.
			for (int k = 1; k <= 7; k++) 
			{
				XmlNode node1 = xd.SelectSingleNode ("List/Daily[@name=\"" + k + "\"]");
				string valueFile = node1.Attributes["file"].Value;
				deleteFileItem(valueFile);
			}
			File.WriteAllText(GameController.gamecontroller.getPath() +"/ListDailyMisson.xml",CreateDailyListXML());
		}
	}

	public void deleteFileItem(string fileDelete)
	{
		string path =GameController.gamecontroller.getPath();
		for (int i=1; i<=5; i++) 
		{
			try
			{
				File.Delete(path +"/"+"saveDaily" +""+fileDelete+"_"+i+".bytes");
			}
			catch
			{		
			}
		} 
	}

	public void ButtonLevelMode()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnLevelMode));
		StartCoroutine(DelayButtonLevelMode());
	}

	IEnumerator DelayButtonLevelMode()
	{	
		// The mode is stored before the wait so startButtonPlay and MenuPlay.startMenuPlay can
		// read it.
		PlayerPrefs.SetString("ItemSelectedMode","Level");
		yield return new WaitForSeconds(0.1f);
		startButtonPlay(String.Empty);
	}

	public void ButtonFreeStyleMode()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnFreeStyleMode));
		StartCoroutine(DelayButtonFreeStyleMode());
	}

	IEnumerator DelayButtonFreeStyleMode()
	{
		PlayerPrefs.SetString("ItemSelectedMode","FreeStyle");
		yield return new WaitForSeconds(0.1f);
		startButtonPlay(String.Empty);
	}

	public void startButtonPlay(string fileLevelOpen)
	{
		GameController.gamecontroller.MenuModePlay_Hide();
		GameController.gamecontroller.MenuPlay_Show();
		CrosswordsAlgorithm.crosswordsAlgorithm.setSettingForPlay(fileLevelOpen);

		// An empty file name means Level or FreeStyle play; a name means a daily level.
		if(fileLevelOpen == string.Empty)
		{			
			// With IsSaveGame at 0 a new puzzle opens; otherwise the saved game is tried first,
			// falling back to new data when OpenSaveGame returns false.
			if(PlayerPrefs.GetInt("IsSaveGame",0) == 0)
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
		else
		{
			// A daily level tries its save first and opens the named level file only when that
			// fails.
			if(!CrosswordsAlgorithm.crosswordsAlgorithm.OpenSaveGame())
			{				
				CrosswordsAlgorithm.crosswordsAlgorithm.OpenData(fileLevelOpen);
			}	
		}

		// Runs after the data is loaded and the mode stored, since startMenuPlay reads both.
		MenuPlay.menuPlay.startMenuPlay();
	}

	public void ButtonHome()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnHome));
		StartCoroutine(DelayButtonHome());
	}

	IEnumerator DelayButtonHome()
	{
		yield return new WaitForSeconds(0.1f);
		GameController.gamecontroller.MenuModePlay_Hide();
		GameController.gamecontroller.MenuHome_Show();	
		MenuHome.menuHome.startmenuHome();
	}

	public bool checkCompeleAllInListDaily()
	{
		// Reflects only the rows drawn by the last readDailyListXMLToView.
		if(completeAllDailyMission)
		{
			return true;
		}
		return false;
	}
}
