/*
 * Publishes its instance through a static field on Awake; it also holds a selection text and a
 * choose flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboBoxThemeSetting : MonoBehaviour {

	public static ComboBoxThemeSetting comboBoxThemeSetting;
	public Text _itemSelectionSetting;
	public bool _choose;

	void Awake(){
		comboBoxThemeSetting = this;
	}
}
