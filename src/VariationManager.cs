using UnityEngine;

/// <summary>
/// Which variation of each store sub item is in use, kept in PlayerPrefs.
/// </summary>
public class VariationManager {
	public const int PURCHASED_ID = 1;
	
	public static VariationManager inst = new VariationManager();
	
	public void setSubItemVariation(string subItem, int variation) {
		PlayerPrefs.SetInt("Variation_" + subItem, variation);
	}
}
