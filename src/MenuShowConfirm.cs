/*
 * Shows a yes/no confirmation panel whose meaning comes from GameController.ActionCurrentTemp.
 * startMenuShowConfirm sets the message and shows the update icon only for UpdateApp. Yes hides
 * the panel and then opens the Android app link for UpdateApp; No only hides it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MenuShowConfirm : MonoBehaviour {
	
	//======
	public static MenuShowConfirm menuShowConfirm;
	
	//======
	public GameObject btnYes;
	public GameObject btnNo;
	public GameObject iconMenuConfirm;
	public Text txtConfirmAlert;
		
	public Sprite iconUpdate;
	public Sprite iconHint;
	public Sprite iconTrash;
	
	//=====
	void Awake()
	{
		menuShowConfirm = this;
	}	
	
	//REF FUNCTION
	public void startMenuShowConfirm(string txtComfirmIn)
	{
		txtConfirmAlert.text = txtComfirmIn;
	
		// The icon is hidden first so that a previous confirmation's icon never carries over to
		// one without an action.
		iconMenuConfirm.SetActive(false);
		if(GameController.gamecontroller.ActionCurrentTemp == "UpdateApp")
		{
			iconMenuConfirm.SetActive(true);
			iconMenuConfirm.GetComponent<Image>().sprite = iconUpdate;
		}
	
	}
	
	//===
	public void ButtonYes()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnYes));
		StartCoroutine(DelayButtonYes());
	}
	IEnumerator DelayButtonYes()
	{
		yield return new WaitForSeconds(0.1f);
		
		GameController.gamecontroller.MenuShowConfirm_Hide();//Back to Home
		
		if(GameController.gamecontroller.ActionCurrentTemp == "UpdateApp")
		{
			Application.OpenURL(GameController.gamecontroller.androidAppUrlQuick);
			
			GameController.gamecontroller.ActionCurrentTemp = string.Empty;
		}
	}
	
	public void ButtonNo()
	{
		StartCoroutine(GameController.gamecontroller.DelayButton(btnNo));
		StartCoroutine(DelayButtonNo());
	}
	IEnumerator DelayButtonNo()
	{
		yield return new WaitForSeconds(0.1f);
		// No leaves ActionCurrentTemp set, so the pending action stays until something else clears
		// it.
		GameController.gamecontroller.MenuShowConfirm_Hide();//Back to Home
	}
	
}
