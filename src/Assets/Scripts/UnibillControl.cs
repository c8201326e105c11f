/*
 * Each public method starts a Unibiller purchase of one product, and its callback sends the
 * matching end message to InAppController.
 */
using UnityEngine;

public class UnibillControl : MonoBehaviour {

	public GameObject InAppController; // 구매 완료를 받을 인앱 컨트롤러

	public void noads () {
		Purchase ("noads", "LeftInAppEnd");
	}

	public void plus5000000 () {
		Purchase ("plus5000000", "CenterInAppEnd");
	}

	public void plus11000000 () {
		Purchase ("plus11000000", "RightInAppEnd");
	}

	void Purchase (string productId, string endMessage) {
		Unibiller.initiatePurchase (productId, (string purchased) => InAppController.SendMessage (endMessage));
	}
}
