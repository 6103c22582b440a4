/*
 * Applies a clicked theme entry: its child Text is shown as the selection, saved to PlayerPrefs,
 * the list closes and the game re-themes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemComboBoxThemeSetting : MonoBehaviour {

	public void ChooseOption(){

		// Any exception here is swallowed, so the settings box below still updates.
		try {ComboBoxTheme.comboBoxTheme._itemSelection.text = this.gameObject.GetComponentInChildren<Text> ().text;}catch{}
		ComboBoxThemeSetting.comboBoxThemeSetting._itemSelectionSetting.text = this.gameObject.GetComponentInChildren<Text> ().text;
		ComboBoxThemeSetting.comboBoxThemeSetting._choose = false;

		PlayerPrefs.SetString ("ItemSelectedTheme", this.gameObject.GetComponentInChildren<Text> ().text);
		MenuSetting.menuSetting.flagComboBoxTheme = false;
		MenuSetting.menuSetting.ComboBoxTheme_Transparent.SetActive (false);
		GameController.gamecontroller.changeTheme();
		PlayerPrefs.SetInt ("ScreenCurrent", 3);

	}
}
