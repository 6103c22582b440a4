/*
 * Shows an alert panel with one message. startMenuShowAlert puts the given text in the label. The
 * OK button hides the panel after 0.1 seconds; when GameController's pending action is
 * WinAllLevel, it first resets Level progress to 1 and restarts the game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MenuShowAlert : MonoBehaviour {
	
	//======
	public static MenuShowAlert menuShowAlert;
	
	//======
	public GameObject btnOK;
	public Text txtErrorAlert;

	//=====
	void Awake()
	{
		menuShowAlert = this;
	}	
	
	//REF FUNCTION
	public void startMenuShowAlert(string txtAlertIn)
	{
		txtErrorAlert.text = txtAlertIn.ToString();
	}
	
	//===
	public void ButtonOK()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnOK));
		StartCoroutine(DelayButtonOK());
	}
	IEnumerator DelayButtonOK()
	{
		yield return new WaitForSeconds(0.1f);
		
		if(GameController.gamecontroller.ActionCurrentTemp == "WinAllLevel")
		{
			PlayerPrefs.SetInt("levelSaveLevel",1);
			GameController.gamecontroller.startGameController();	//Play again
			// Clearing the action keeps a later OK from resetting progress again.
			GameController.gamecontroller.ActionCurrentTemp = string.Empty;
		}
		
		GameController.gamecontroller.MenuShowAlert_Hide();//Back to Home
	}
	
	
	
}
