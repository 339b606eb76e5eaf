// Stand-in for the App Store purchase plugin's StoreKitProduct: a product as the store lists it.
public class StoreKitProduct
{
	public string productIdentifier;
	public string title;
	public string description;
	public string price;

	public override string ToString() { return productIdentifier + " \"" + title + "\" " + price; }
}
