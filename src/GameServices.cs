/*
 * Signs the local user in through Unity's Social API on Start and, if that succeeds, reports the
 * PlayerPrefs total score to the leaderboard. The share methods open a web share link with the
 * platform's store link escaped as its parameter, and the ad methods forward to AdNetwork.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Leaderboard through Social, sharing by link, and the ads of the ad network.
/// </summary>
public class GameServices : MonoBehaviour {

	public static GameServices gameservices;

	public string leaderBoardID = "crossword_high_score";
	public string shareUrl = "https://twitter.com/intent/tweet?url=";
	public string shareFBUrl = "https://www.facebook.com/sharer/sharer.php?u=";

	void Awake(){
		gameservices = this;
	}
	void Start(){
		Social.localUser.Authenticate(success => {
			if(success){
				reportScore();
			}
		});
	}

	//=====LeaderBoard
	void reportScore(){
		// The score is stored as a float and truncated to a long for the report; the result
		// callback does nothing.
		Social.ReportScore((long)PlayerPrefs.GetFloat("totalScore", 0), leaderBoardID, success => {});
	}
	public void showLeaderBoard(){
		Social.ShowLeaderboardUI();
	}
	public void submitScoreLeaderBoard(){
		reportScore();
		showLeaderBoard();
	}

	//=====Share
	string linkStore(){
		// Escaped so that the store link's colons and slashes arrive as a single query value.
		return Uri.EscapeDataString(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrlQuick, GameController.gamecontroller.iOSAppUrl));
	}
	public void shareLink(){
		Application.OpenURL(shareUrl + linkStore());
	}
	public void shareFBLink(){
		Application.OpenURL(shareFBUrl + linkStore());
	}
	public IEnumerator shareFBScreenShoot(){
		// Waits for the end of the frame and then shares the link only.
		yield return new WaitForEndOfFrame();
		shareFBLink();
	}

	//=====Ads
	public void ShowBannerAd_LowerCenter(){
		AdNetwork.ShowBanner("LowerCenter");
	}
	public void HiddenBannerAd_LowerCenter(){
		AdNetwork.HideBanner("LowerCenter");
	}
	public void ShowFullScreenAd(){
		AdNetwork.ShowFullScreenAd();
	}
}
