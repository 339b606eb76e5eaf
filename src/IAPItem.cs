/*
 * A store button for one product: Initialize fills the title, price and sprite labels under
 * Viewport/Content and stores the product id; touching the button buys that product and the
 * details button opens its details page, both through PurchaseManager.
 */
using UnityEngine;

public class IAPItem : MonoBehaviour 
{
	public InputResponder detailsButton;

	public string productID = "";

	void Awake()
	{
		detailsButton.onTouch = OnDetailsClicked;
		GetComponent<InputResponder>().onTouch = OnPurchaseClicked;
	}

	public void Initialize (string Title, string Price, string ProductID, string Sprite)
	{
		transform.FindChild("Viewport/Content/Title_text").GetComponent<tk2dTextMesh>().text = Title;
		transform.FindChild("Viewport/Content/Price_text").GetComponent<tk2dTextMesh>().text = Price;
		transform.FindChild("Viewport/Content/Sprite_string").GetComponent<tk2dTextMesh>().text = Sprite;

		productID = ProductID;
	}

	void OnDetailsClicked()
	{
		PurchaseManager.ShowDetailsPage(productID);
	}

	void OnPurchaseClicked()
	{
		PurchaseManager.BuyItem(productID);
	}
}
