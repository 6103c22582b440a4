using UnityEngine;

/// <summary>
/// Buys the store's coin packs 1 to 4 through the store's billing.
/// </summary>
public class Payment_Controller : MonoBehaviour {

	public static Payment_Controller paymentController;

	void Awake(){
		paymentController = this;
	}

	public void IapBuyStore(int packID){
		StoreBilling.Purchase("coinpack" + packID, paid => {
			if(paid){
				MenuStore.menuStore.ActionAfterBuy(packID);
			}else{
				GameController.gamecontroller.MenuShowAlert_Show();
			}
		});
	}
}
