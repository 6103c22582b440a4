/*
 * Counts calls in PlayerPrefs and, on every third one, opens the confirm menu with the rating
 * text, with ActionCurrentTemp set to UpdateApp.
 */
using UnityEngine;

/// <summary>
/// Asks for a rating on every third call.
/// </summary>
public class RateAppController : MonoBehaviour {

	public static RateAppController rateAppController;

	void Awake(){
		rateAppController = this;
	}

	public void RatePopUp(){
		PlayerPrefs.SetInt("countRatePopUp", PlayerPrefs.GetInt("countRatePopUp", 0) + 1);
		// Counts 1, 2 and 3 give 1, 2 and 0 modulo 3, so the third, sixth and later multiples of
		// three show it.
		if(PlayerPrefs.GetInt("countRatePopUp") % 3 == 0){
			GameController.gamecontroller.ActionCurrentTemp = "UpdateApp";
			GameController.gamecontroller.MenuShowConfirm_Show();
			MenuShowConfirm.menuShowConfirm.startMenuShowConfirm(LanguageController.languageController.ratedescripbeStr);
		}
	}
}
