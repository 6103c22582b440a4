/*
 * Builds the crossword board from an XML level in Resources. Each word element becomes a Word, and
 * each of its letter cells gets one tile named tile_X_Y, with the expected letter stored under the
 * same name. Which level opens depends on the PlayerPrefs value ItemSelectedMode: Level and
 * FreeStyle read a saved level number, and any other mode uses the file given to
 * setSettingForPlay. SaveData writes every tile's text to a save file for that mode and level, and
 * OpenSaveGame redraws the same level and puts those letters back. TileController reads listWord,
 * listTile and listAnswer and watches countBoard.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml;
using System.IO;

/// <summary>
/// Opens a level from Resources and draws one tile per letter cell; saves and reopens the letters
/// typed on it.
/// </summary>
public class CrosswordsAlgorithm : MonoBehaviour {

	public static CrosswordsAlgorithm crosswordsAlgorithm;

	public GameObject prefabTile;
	public GameObject MenuPlay_WrapTile;

	public class Word {
		public int posX, posY;
		public bool across;
		public string answer, clue;
	}

	public List<Word> listWord = new List<Word>();
	/// <summary>
	/// Keyed by tile_X_Y; listAnswer uses the same keys for each cell's correct letter, and the two
	/// are filled and cleared together.
	/// </summary>
	public Dictionary<string, GameObject> listTile = new Dictionary<string, GameObject>();
	public Dictionary<string, string> listAnswer = new Dictionary<string, string>();

	// Grows each time the board is drawn or cleared, so a watcher knows its board was replaced.
	public int countBoard;

	public string fileDataCurrent = string.Empty;
	string fileDataDaily = string.Empty;

	void Awake(){
		crosswordsAlgorithm = this;
	}

	/// <summary>
	/// Only sets the file that modes other than Level and FreeStyle open; nothing is drawn until
	/// OpenData runs.
	/// </summary>
	public void setSettingForPlay(string fileLevelOpen){
		fileDataDaily = fileLevelOpen;
	}

	/// <summary>
	/// Level mode falls back to level 1 when nothing is saved; with levelSaveLevel at 3 this
	/// returns level_3.
	/// </summary>
	string fileDataOfMode(){
		if(PlayerPrefs.GetString("ItemSelectedMode") == "Level"){
			return "level_" + PlayerPrefs.GetInt("levelSaveLevel", 1);
		}
		if(PlayerPrefs.GetString("ItemSelectedMode") == "FreeStyle"){
			return "level_" + PlayerPrefs.GetInt("levelSaveFreeStyle", 1);
		}
		return fileDataDaily;
	}

	/// <summary>
	/// Mode Level with file level_3 gives the persistent path plus /saveLevellevel_3_1.bytes, so
	/// each mode and level has its own save.
	/// </summary>
	string pathSave(string fileData){
		return GameController.gamecontroller.getPath() + "/save" + PlayerPrefs.GetString("ItemSelectedMode") + fileData + "_1.bytes";
	}

	public void OpenData(){
		// FreeStyle draws a new random level on every open and stores it, so fileDataOfMode and a
		// later OpenSaveGame find the same level.
		if(PlayerPrefs.GetString("ItemSelectedMode") == "FreeStyle"){
			PlayerPrefs.SetInt("levelSaveFreeStyle", ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel());
		}
		string fileLevelOpen = fileDataOfMode();
		// Only Level mode goes past the last shipped file.
		if(Resources.Load<TextAsset>(fileLevelOpen) == null){
			// Instead of opening a file, the board is emptied and the alert is shown with
			// ActionCurrentTemp set to WinAllLevel.
			ClearDraw();
			GameController.gamecontroller.ActionCurrentTemp = "WinAllLevel";
			GameController.gamecontroller.MenuShowAlert_Show();
			return;
		}
		OpenData(fileLevelOpen);
	}

	public void OpenData(string fileLevelOpen){
		// Clearing first bumps countBoard, which ends any checkWin that was watching the previous
		// board.
		ClearDraw();
		fileDataCurrent = fileLevelOpen;

		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(Resources.Load<TextAsset>(fileLevelOpen).text);
		foreach(XmlNode node in xmlDocument.GetElementsByTagName("word")){
			Word word = new Word();
			word.posX = int.Parse(node.Attributes["x"].Value);
			word.posY = int.Parse(node.Attributes["y"].Value);
			word.across = node.Attributes["direction"].Value == "across";
			word.answer = node.Attributes["answer"].Value;
			word.clue = node.Attributes["clue"].Value;
			listWord.Add(word);

			// Where two words cross, the tile and letter of the word read first are kept, and the
			// later word adds nothing at that cell.
			for(int i = 0; i < word.answer.Length; i++){
				ListTileInput posTile = tileOfWord(word, i);
				string nameTile = "tile_" + posTile.posX + "_" + posTile.posY;
				if(!listTile.ContainsKey(nameTile)){
					GameObject tile = Instantiate(prefabTile, new Vector2(0, 0), Quaternion.identity) as GameObject;
					tile.name = nameTile;
					tile.transform.parent = MenuPlay_WrapTile.transform;
					// Each cell is 100 units and y grows downward, so cell (2,3) sits at (200,
					// -300).
					tile.transform.localPosition = new Vector3(posTile.posX * 100, posTile.posY * -100);
					listTile.Add(nameTile, tile);
					listAnswer.Add(nameTile, word.answer[i].ToString());
				}
			}
		}
		countBoard++;
	}

	public ListTileInput tileOfWord(Word word, int index){
		// Index i of an across word moves right from its start, and of a down word moves down; a
		// word at (4,1) across gives (6,1) for i = 2.
		if(word.across){
			return new ListTileInput(word.posX + index, word.posY);
		}
		return new ListTileInput(word.posX, word.posY + index);
	}

	public void ClearDraw(){
		foreach(GameObject tile in listTile.Values){
			Destroy(tile);
		}
		listTile.Clear();
		listAnswer.Clear();
		listWord.Clear();
		fileDataCurrent = string.Empty;
		// Bumps countBoard just as OpenData does, so a clear alone also ends a running checkWin.
		countBoard++;
	}

	public void SaveData(){
		// Nothing is saved while no board is open, as after ClearDraw.
		if(fileDataCurrent == string.Empty){
			return;
		}
		string dataSave = string.Empty;
		// Writes one line per tile, such as tile_2_3=A; an empty tile writes tile_2_3= with
		// nothing after it.
		foreach(KeyValuePair<string, GameObject> tile in listTile){
			dataSave += tile.Key + "=" + tile.Value.GetComponent<Text>().text + "\n";
		}
		File.WriteAllText(pathSave(fileDataCurrent), dataSave);
		PlayerPrefs.SetInt("IsSaveGame", 1);
	}

	/// <summary>
	/// Returns false and leaves the board untouched when the mode's current level has no save file.
	/// </summary>
	public bool OpenSaveGame(){
		string path = pathSave(fileDataOfMode());
		if(!File.Exists(path)){
			return false;
		}
		// Redraws the level before restoring, because the save holds only tile names and their
		// letters.
		OpenData(fileDataOfMode());
		foreach(string line in File.ReadAllLines(path)){
			// Splitting on '=' gives the tile name and its letter, which is written into the tile
			// that OpenData just drew.
			string[] tileSave = line.Split('=');
			listTile[tileSave[0]].GetComponent<Text>().text = tileSave[1];
		}
		return true;
	}
}
