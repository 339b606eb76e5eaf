/*
 * The store menu page: Start maps list ids 0 and 1 to the game and sound preview subpages, and the
 * restore button asks PurchaseManager to restore purchases.
 */
using UnityEngine;

public class InAppPurchasesPage : AlarmPageView 
{
	public InputResponder restoreButton;

	public override void Awake()
	{
		base.Awake();
	}

	void Start()
	{
		Transform c = transform.FindChild("Contents");

		c.GetComponent<MenuList>().entryClicked += delegate(int index) {

			switch (index)
			{
			case 0: showHideSubpage("GamePreviews"); break;
			case 1: showHideSubpage("SoundPreviews"); break;
			}
		};

		restoreButton.onTouch = RestorePurchaseClicked;
	}

	public override void onShow()
	{
		base.onShow ();
	}

	void RestorePurchaseClicked()
	{
		PurchaseManager.RestorePurchases();
	}

}
