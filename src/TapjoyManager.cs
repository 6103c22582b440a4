using UnityEngine;

/// <summary>
/// The offerwall of the ad network; coins earned there are added to the balance.
/// </summary>
public class TapjoyManager : MonoBehaviour {

	public static TapjoyManager tapjoyManager;
	public bool flagContentOffer;

	void Awake(){
		tapjoyManager = this;
		AdNetwork.onEarnedCurrency = amount => GameController.gamecontroller.processCoin(amount, "sum");
	}

	public void waitRequestOffer(){
		flagContentOffer = AdNetwork.RequestOfferwall();
	}

	public void ShowOfferwall(){
		if(flagContentOffer){
			AdNetwork.ShowOfferwall();
		}else if(MenuStore.menuStore.gameObject.activeSelf){
			StartCoroutine(MenuStore.menuStore.processNoContentOffer());
		}else{
			StartCoroutine(MenuEarnCoin.menuEarnCoin.processNoContentOffer());
		}
	}
}
