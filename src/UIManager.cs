/*
 * Scales and places menu and popup objects once at startup according to the screen's
 * width-to-height ratio. Awake picks one of four ratio bands, and each band applies one uniform
 * scale to a set of assigned GameObjects, with smaller scales for wider screens. Any object a band
 * does not touch keeps its transform from the scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIManager : MonoBehaviour {
	public GameObject MenuHome_WrapButtonCenter;
	public GameObject MenuHome_btnMore;
	public GameObject MenuHome_btnLanguage;
	public GameObject MenuHome_btnSound;
	public GameObject MenuHome_btnMusic;
	public GameObject MenuMode_WrapCenter;
	public GameObject MenuPlay_Header;
	public GameObject MenuPlay_WrapTile;
	public GameObject MenuPlay_KeyboardWrap;
	public GameObject MenuPlay_PlayController;
	
	public GameObject MenuSetting_bgGreen;
	public GameObject MenuStore_bgGreen;
	public GameObject MenuEarnCoin_bgGreen;
	public GameObject MenuShowAlert_bgGreen;
	public GameObject MenuShowConfirm_bgGreen;
	public GameObject MenuLanguage_bgGreen;
	
	public GameObject PopUpAds_PopUpFull;
	public GameObject LuckyCoin_Wrap;
	public GameObject MemuWin_Wrap;
	
	/// <summary>
	/// Uniform factors shared by the bands; each is used for x, y and z alike, so objects shrink
	/// without distortion.
	/// </summary>
	float scalse095 = 0.95f;
	float scalse09 = 0.9f;
	float scalse08  = 0.8f;
	float scalse075 = 0.75f;
	
	/// <summary>
	/// Every referenced object must be assigned in the Inspector: reading an unassigned one throws,
	/// and the rest of that band is skipped.
	/// </summary>
	void Awake() {
		
		// The float casts keep the ratio from being integer division, which would give 0 for
		// 1080/1920. Examples: 768x1024 = 0.75 lands here, 640x1024 = 0.625 in the next band,
		// 1080x1800 = 0.6 in the third, and 1080x1920 = 0.5625 falls below 0.58, whose branch is
		// empty and leaves the scene layout as it is.
		if( (float)Screen.width/(float)Screen.height >= 0.65) {
			
			//MenuHome
			MenuHome_WrapButtonCenter.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			// In this widest band the central group, play controller, win panels and popup
			// backgrounds get 0.75, and the side buttons get 0.8.
			MenuHome_btnMore.transform.localScale = new Vector3(scalse08,scalse08,scalse08);
			MenuHome_btnLanguage.transform.localScale = new Vector3(scalse08,scalse08,scalse08);
			// Only this band moves the side buttons, to x 110 and heights of 100 for language, 300
			// for music and 450 for sound.
			MenuHome_btnLanguage.transform.localPosition = new Vector3(110f,100f,0f);
			MenuHome_btnSound.transform.localScale = new Vector3(scalse08,scalse08,scalse08);
			MenuHome_btnSound.transform.localPosition = new Vector3(110f,450f,0f);
			MenuHome_btnMusic.transform.localScale = new Vector3(scalse08,scalse08,scalse08);
			MenuHome_btnMusic.transform.localPosition = new Vector3(110f,300f,0f);
			
			//MenuMode
			MenuMode_WrapCenter.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			
			//MenuPlay
			MenuPlay_PlayController.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			
			//MenuWin
			LuckyCoin_Wrap.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			MemuWin_Wrap.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			
			//PopUp
			MenuSetting_bgGreen.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			MenuStore_bgGreen.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			MenuEarnCoin_bgGreen.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			MenuShowAlert_bgGreen.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			MenuShowConfirm_bgGreen.transform.localScale = new Vector3(scalse075,scalse075,scalse075);
			MenuLanguage_bgGreen.transform.localScale = new Vector3(scalse075,scalse075,scalse075);

			// The full-screen ad popup and the mode menu's center are scaled only in this band,
			// both to 0.9.
			PopUpAds_PopUpFull.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			
		}else if( (float)Screen.width/(float)Screen.height < 0.65 && (float)Screen.width/(float)Screen.height >= 0.6125 ) {
			
			//MenuHome
			MenuHome_WrapButtonCenter.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			MenuHome_btnMore.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			MenuHome_btnLanguage.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			
			//MenuPlay
			MenuPlay_PlayController.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			
			//MenuWin
			LuckyCoin_Wrap.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			MemuWin_Wrap.transform.localScale = new Vector3(scalse09,scalse09,scalse09);

			//PopUp
			MenuSetting_bgGreen.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			MenuStore_bgGreen.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			MenuEarnCoin_bgGreen.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			MenuShowAlert_bgGreen.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			MenuShowConfirm_bgGreen.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
			MenuLanguage_bgGreen.transform.localScale = new Vector3(scalse09,scalse09,scalse09);
		} else if( (float)Screen.width/(float)Screen.height < 0.6125 && (float)Screen.width/(float)Screen.height >= 0.58 ) {
			
			//MenuHome
			MenuHome_WrapButtonCenter.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			MenuHome_btnMore.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			MenuHome_btnLanguage.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			
			//MenuPlay
			MenuPlay_PlayController.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			
			//MenuWin
			LuckyCoin_Wrap.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			MemuWin_Wrap.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			
			//PopUp
			MenuSetting_bgGreen.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			MenuStore_bgGreen.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			MenuEarnCoin_bgGreen.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			MenuShowAlert_bgGreen.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			MenuShowConfirm_bgGreen.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			MenuLanguage_bgGreen.transform.localScale = new Vector3(scalse095,scalse095,scalse095);
			
		} else if( (float)Screen.width/(float)Screen.height < 0.58 ) {
		}
	}
}
