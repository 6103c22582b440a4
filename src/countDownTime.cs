/*
 * Counts a level's time down each frame and writes minutes and seconds into the play menu's text.
 * When time runs out it shows the win menu in its lose state. The static countdowntime refers to
 * the instance that woke last.
 */
using UnityEngine;

public class countDownTime : MonoBehaviour {
	public static countDownTime countdowntime;

	public float CurrentTime;
	public bool flagEnableCountDownTime = true;

	void Awake() {
		countdowntime = this;
	}

	public float Minutes
	{
		get { return Mathf.Floor(CurrentTime / 60); }
	}
	
	public float Seconds
	{
		get { return Mathf.Floor(CurrentTime % 60); }
	}

	void Update() {
		if(flagEnableCountDownTime) {
			if(CurrentTime >= 0) {
				// Seconds are not zero-padded, so 65 seconds shows as "1:5".
				MenuPlay.menuPlay.txtTime.text = Minutes.ToString() + ":" + Seconds.ToString();

				int secondBefore = (int)CurrentTime;
				CurrentTime -= Time.deltaTime;

				// In the last 16 seconds, once as each whole second begins: odd seconds play the
				// icon forward with a tick, even seconds play it back.
				if(CurrentTime <= 16 && (int)CurrentTime != secondBefore) {
					if((int)CurrentTime%2 == 0) {
						MenuPlay.menuPlay.iconTime.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
					}else{
						MenuPlay.menuPlay.iconTime.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayForward();
						SoundController.soundcontroller.playSoundClockTick();
					}
				}

			} else {

				// Cleared first so the end actions run once; a later counDownTime call does not
				// set it back.
				flagEnableCountDownTime = false;

				GameController.gamecontroller.MenuWin_Show();

				MenuWin.menuWin.startMenuLose();

			}
		}
	}

	public void counDownTime(float totalTime) {
		// One second is added, so counDownTime(60) starts at 61 and the first frame shows "1:1".
		CurrentTime = totalTime+1;
	}

}
