using UnityEngine;
using UnityEngine.UI;

public class ComboBoxTheme : MonoBehaviour {

	public static ComboBoxTheme comboBoxTheme;
	public Text _itemSelection;
	public bool _choose;

	void Awake(){
		comboBoxTheme = this;
	}
}
