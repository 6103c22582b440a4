/*
 * Publishes its instance through a static field on Awake, next to its selection text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboBoxTheme : MonoBehaviour {

	public static ComboBoxTheme comboBoxTheme;
	public Text _itemSelection;

	void Awake(){
		comboBoxTheme = this;
	}
}
