// Stand-in for the App Store purchase plugin's StoreKitTransaction: a completed purchase.
public class StoreKitTransaction
{
	public string productIdentifier;
	public int quantity;

	public override string ToString() { return productIdentifier + " x" + quantity; }
}
