/*
 * Publishes one instance on Awake and plays or stops the six audio sources assigned to it; each
 * method touches only its own source.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController soundcontroller;

	public AudioSource soundCoin;
	public AudioSource soundCoinAdd;
	public AudioSource soundWin;
	public AudioSource soundFireWork;
	public AudioSource soundFail;
	public AudioSource soundClockTick;

	void Awake(){
		soundcontroller = this;
	}

	public void playSoundCoin(){
		soundCoin.Play();
	}
	public void playSoundCoinAdd(){
		soundCoinAdd.Play();
	}
	/// <summary>
	/// The only stop method; the other sources are only ever started here.
	/// </summary>
	public void stopSoundCoinAdd(){
		soundCoinAdd.Stop();
	}
	public void playSoundWin(){
		soundWin.Play();
	}
	public void playSoundFireWork(){
		soundFireWork.Play();
	}
	public void playSoundFail(){
		soundFail.Play();
	}
	public void playSoundClockTick(){
		soundClockTick.Play();
	}
}
