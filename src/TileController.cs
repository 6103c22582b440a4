/*
 * Tracks the selected cell (posXCurrent, posYCurrent) and the cells of its word in listTileInput,
 * working on the tiles, words and answers that CrosswordsAlgorithm holds. startTileController must
 * run before play, because it clears the selection and turns on clicks and typing. Typing,
 * deleting and hints each save the board at once. checkWin, run as a coroutine, checks every 0.1 s
 * until the board is solved or replaced.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Play on the board: a tile click selects it and its word, the keyboard writes letters along the
/// word, and checkWin watches the board until every tile holds its letter.
/// </summary>
public class TileController : MonoBehaviour {

	public static TileController tileController;

	public int posXCurrent, posYCurrent;
	public bool flagClickOnTile, stageOfKeyboard;
	public bool flagAcross = true;
	public List<ListTileInput> listTileInput = new List<ListTileInput>();

	void Awake(){
		tileController = this;
	}

	public void startTileController(){
		// -1 means no tile is chosen, and ButtonKeyboard ignores letters until a click sets a
		// cell.
		posXCurrent = -1;
		posYCurrent = -1;
		flagClickOnTile = true;
		stageOfKeyboard = true;
		listTileInput.Clear();
	}

	Text textTile(int posX, int posY){
		return CrosswordsAlgorithm.crosswordsAlgorithm.listTile["tile_" + posX + "_" + posY].GetComponent<Text>();
	}

	/// <summary>
	/// Returns the first word in listWord that runs in that direction through the cell, or null.
	/// </summary>
	CrosswordsAlgorithm.Word findWord(int posX, int posY, bool across){
		foreach(CrosswordsAlgorithm.Word word in CrosswordsAlgorithm.crosswordsAlgorithm.listWord){
			for(int i = 0; i < word.answer.Length; i++){
				ListTileInput posTile = CrosswordsAlgorithm.crosswordsAlgorithm.tileOfWord(word, i);
				if(word.across == across && posTile.posX == posX && posTile.posY == posY){
					return word;
				}
			}
		}
		return null;
	}

	public void ClickTile(GameObject tile){
		if(!flagClickOnTile){
			return;
		}
		// Tile names are tile_X_Y, so parts 1 and 2 are the coordinates; tile_2_3 gives (2,3).
		string[] posTile = tile.name.Split('_');
		int posX = int.Parse(posTile[1]);
		int posY = int.Parse(posTile[2]);

		// A second click on the same tile turns to the word crossing it, if there is one.
		if(posX == posXCurrent && posY == posYCurrent){
			flagAcross = !flagAcross;
		}
		// Prefers the current direction and falls back to the other, so a cell that lies only in a
		// down word still selects that word after an across one.
		CrosswordsAlgorithm.Word word = findWord(posX, posY, flagAcross) ?? findWord(posX, posY, !flagAcross);
		flagAcross = word.across;
		posXCurrent = posX;
		posYCurrent = posY;

		listTileInput.Clear();
		for(int i = 0; i < word.answer.Length; i++){
			listTileInput.Add(CrosswordsAlgorithm.crosswordsAlgorithm.tileOfWord(word, i));
		}
		LanguageController.languageController.txtQuestion_Play.text = word.clue;
	}

	void moveTile(int step){
		// Past either end of the word the cursor stays put; at the last of 5 cells, +1 gives index
		// 5, which is out of range.
		int index = listTileInput.FindIndex(tile => tile.posX == posXCurrent && tile.posY == posYCurrent) + step;
		if(index >= 0 && index < listTileInput.Count){
			posXCurrent = listTileInput[index].posX;
			posYCurrent = listTileInput[index].posY;
		}
	}

	public void ButtonKeyboard(string letter){
		if(posXCurrent == -1 || !stageOfKeyboard){
			return;
		}
		// Writes the letter and then moves one cell along the word, so typing fills a word left to
		// right or top to bottom.
		textTile(posXCurrent, posYCurrent).text = letter;
		moveTile(1);
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();
	}

	public void deleteTextTileActive(){
		// On an empty tile it first steps back and clears the previous tile; on a filled tile it
		// clears in place.
		if(textTile(posXCurrent, posYCurrent).text == string.Empty){
			moveTile(-1);
		}
		textTile(posXCurrent, posYCurrent).text = string.Empty;
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();
	}

	/// <summary>
	/// Fills one cell with its letter from listAnswer; the caller chooses the cell.
	/// </summary>
	public void Hint1Tile(int posX, int posY){
		textTile(posX, posY).text = CrosswordsAlgorithm.crosswordsAlgorithm.listAnswer["tile_" + posX + "_" + posY];
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();
	}

	bool checkAllTile(){
		// An empty board never counts as solved, so a cleared board cannot trigger a win.
		if(CrosswordsAlgorithm.crosswordsAlgorithm.listTile.Count == 0){
			return false;
		}
		foreach(KeyValuePair<string, GameObject> tile in CrosswordsAlgorithm.crosswordsAlgorithm.listTile){
			if(tile.Value.GetComponent<Text>().text != CrosswordsAlgorithm.crosswordsAlgorithm.listAnswer[tile.Key]){
				return false;
			}
		}
		return true;
	}

	public IEnumerator checkWin(){
		// The board number is read at start; once OpenData or ClearDraw bumps countBoard, the loop
		// ends without a win, so an old check never judges a new board.
		int countBoard = CrosswordsAlgorithm.crosswordsAlgorithm.countBoard;
		while(countBoard == CrosswordsAlgorithm.crosswordsAlgorithm.countBoard){
			if(checkAllTile()){
				// Typing stops at once so that the solved board stays as it is.
				stageOfKeyboard = false;
				if(PlayerPrefs.GetString("ItemSelectedMode") == "Level"){
					// Only Level mode scores, one point per tile; a 40-tile board adds 40 to
					// totalScore.
					PlayerPrefs.SetFloat("totalScore", PlayerPrefs.GetFloat("totalScore", 0) + CrosswordsAlgorithm.crosswordsAlgorithm.listTile.Count);
				}
				GameController.gamecontroller.MenuWin_Show();
				MenuWin.menuWin.startMenuWin();
				yield break;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
