/*
 * A daily-puzzle list entry storing its puzzle number, status and data file name; a click starts
 * the shared button delay and, 0.1 seconds later, passes those strings to the mode-play menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ItemDailyPuzzle : MonoBehaviour {
	/// <summary>
	/// The last entry to wake owns this handle.
	/// </summary>
	public static ItemDailyPuzzle itemDailyPuzzle;
	public GameObject ObjectButtonDailyPuzzle;
	public Button buttonDailyPuzzle;
	public Image iconStatusDaily;
	public Text txtDailyName;
	public Text txtDailyDate;
	public string dailyPuzzleNumber;
	public string dailyPuzzleStatus;
	public string fileNameDataForDaily;

	void Awake(){
		itemDailyPuzzle = this;
	}

	public void ClickDailyPuzzle(){
		StartCoroutine(GameController.gamecontroller.DelayButton(ObjectButtonDailyPuzzle));
		StartCoroutine (DelayClickDailyPuzzle());
	}
	IEnumerator DelayClickDailyPuzzle(){
		yield return new WaitForSeconds (0.1f);
		MenuModePlay.menuModePlay.processClickDailyPuzzle (dailyPuzzleNumber, dailyPuzzleStatus, fileNameDataForDaily);
	}
}
