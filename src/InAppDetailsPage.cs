/*
 * The details page for one store product. Awake branches on productID as it is when the page first
 * wakes: for the minigame product it hides the minigame preview page and turns the check mark into
 * a buy button; otherwise it gives each preview a button over the matching list entry that
 * forwards touches to it, and hides the previews until one is chosen. The back button closes the
 * open preview first, then the page.
 */
using UnityEngine;

public class InAppDetailsPage : AlarmPageView 
{
	public string productID;
	public Transform checkMark;
	private Transform iapPreviews;

	private PageView minigamePreviewPage;

	public override void Awake()
	{
		base.Awake();
		// The first MinigamePreviewPage among the parent's children, inactive ones included.
		minigamePreviewPage = transform.parent.GetComponentsInChildren<MinigamePreviewPage>(true)[0];
		iapPreviews = transform.Find("Contents/IAPPreviews");

		if (productID == PurchaseManager.MINIGAME_1_PID)
		{
			minigamePreviewPage.gameObject.SetActive(false);

			InputResponder purchaseButton = checkMark.gameObject.AddComponent<InputResponder>();
			purchaseButton.onTouch = PurchaseClicked;
			purchaseButton.drawOutline = false;
			purchaseButton.addCenteredCollider(checkMark.position);
		}
		else
		{
			MenuList previewsList = transform.Find("Contents/PreviewsList").GetComponent<MenuList>();

			previewsList.entryClicked += PreviewContentClicked;

			for (int i = 0; i < iapPreviews.childCount; i++)
			{
				GameObject obj = iapPreviews.GetChild(i).gameObject;
				// Preview i pairs with list entry i, so the list needs at least as many entries as
				// there are previews.
				ListEntry listEntry = previewsList.entries[i];
				InputResponder btn = obj.AddComponent<InputResponder>();
				btn.drawOutline = false;
				btn.addCenteredCollider(listEntry.transform.position, 10.0f, 1.3f);
				btn.lockY = true;
				btn.btnID = i;
				// Captured per pass, so each preview forwards a mouse click to its own entry.
				btn.onTouch = () => listEntry.onClick(KeyCode.Mouse0);
				iapPreviews.GetChild(i).gameObject.SetActive(false);
			}

			checkMark.gameObject.SetActive(false);
		}
	}

	public override void onShow()
	{
		if (productID == PurchaseManager.MINIGAME_1_PID)
		{
			// Shows the check mark once the minigame product is bought; if it is not, the check
			// mark keeps whatever state it had.
			if (PurchaseManager.products[PurchaseManager.MINIGAME_1_PID].purchased)
			{
				checkMark.gameObject.SetActive(true);
			}
		}
		else
		{
			checkMark.gameObject.SetActive(false);
		}
	}

	void PurchaseClicked()
	{
		PurchaseManager.BuyItem(productID);
	}

	void PreviewContentClicked(int index)
	{
		iapPreviews.gameObject.SetActive(true);
		Debug.Log ("Previewing " + index);
		iapPreviews.GetChild(index).gameObject.SetActive(true);
	}

	public override void btnLeftClicked()
	{
		base.btnLeftClicked();

		// Back closes the innermost open layer: the minigame preview, then the previews with the
		// list shown again, then the page itself, returning to parent.
		if (productID == PurchaseManager.MINIGAME_1_PID && minigamePreviewPage.gameObject.activeSelf)
		{
			minigamePreviewPage.gameObject.SetActive(false);
		}
		else if (iapPreviews.gameObject.activeSelf)
		{
			iapPreviews.gameObject.SetActive(false);
			iapPreviews.parent.FindChild("PreviewsList").gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
			Show(parent);
		}
	}

}
