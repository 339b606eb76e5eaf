/*
 * Keeps the catalogue of store products and talks to the store plugin. Awake subscribes to its
 * events, builds products for the minigame bundle and three sound packs with their sub-items, and
 * requests product data for every key. BuyItem allows one purchase at a time and raises the busy
 * indicator; the success, cancel and failure callbacks clear that guard and hide it. A successful
 * purchase marks the product bought, saves unlock flags to PlayerPrefs and tells VariationManager.
 * When product data arrives, a buy button is made for each product without one and stacked down
 * the purchases page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PurchaseManager : MonoBehaviour 
{
	/// <summary>
	/// Same value as UID_RINGTONE1.
	/// </summary>
	public const int FIRST_DYNAMIC_SOUND = 500;

	public const string MINIGAME_1_PID = "100MG2N3";
	public const string SOUND_PK_3_PID = "200SP1";
	public const string SOUND_PK_7_PID = "200SP2";
	public const string SOUND_PK_12_PID = "200SP3";

	/// <summary>
	/// Sub-item ids: 2 and 3 for the two games, 500 to 519 for ringtones 1 to 20.
	/// </summary>
	private const int UID_MONTE 			= 2;
	private const int UID_DUNK 				= 3;
	private const int UID_RINGTONE1 		= 500;
	private const int UID_RINGTONE2 		= 501;
	private const int UID_RINGTONE3 		= 502;
	private const int UID_RINGTONE4 		= 503;
	private const int UID_RINGTONE5 		= 504;
	private const int UID_RINGTONE6 		= 505;
	private const int UID_RINGTONE7 		= 506;
	private const int UID_RINGTONE8 		= 507;
	private const int UID_RINGTONE9 		= 508;
	private const int UID_RINGTONE10 		= 509;
	private const int UID_RINGTONE11 		= 510;
	private const int UID_RINGTONE12 		= 511;
	private const int UID_RINGTONE13 		= 512;
	private const int UID_RINGTONE14 		= 513;
	private const int UID_RINGTONE15 		= 514;
	private const int UID_RINGTONE16 		= 515;
	private const int UID_RINGTONE17 		= 516;
	private const int UID_RINGTONE18 		= 517;
	private const int UID_RINGTONE19 		= 518;
	private const int UID_RINGTONE20 		= 519;
	
	public static int curSoundGameSelection = 0;
	
	public enum PurchaseItemType
	{
		MINI_GAME,
		SOUND_PACK
	}

	/// <summary>
	/// One thing a product unlocks: display name, asset names, a category (the product id for game
	/// items, empty for ringtones), a short key and a unique id.
	/// </summary>
	public struct SubItemDataType
	{
		public string name;
		public string shortName;
		public List<string> files;
		public string category;
		public int uniqueID;
	}

	/// <summary>
	/// A product entry: price from the store, texts, kind, sub-items, and purchased and played
	/// flags.
	/// </summary>
	public class ItemType
	{
		public string price;
		public string title;
		public string detailDescription;
		public PurchaseItemType itemType;

		public List<SubItemDataType> subItems;

		public bool purchased = false;
		public bool played = false;

		/// <summary>
		/// Clears both flags and starts an empty sub-item list, so calling Set again drops earlier
		/// sub-items.
		/// </summary>
		public void Set(string price, string title, string desc, PurchaseItemType type)
		{
			this.price = price;
			this.title = title;
			this.detailDescription = desc;
			this.itemType = type;

			purchased = false;
			played = false;

			subItems = new List<SubItemDataType>();
		}

		/// <summary>
		/// Stores the caller's list by reference, so later changes to it show in the sub-item.
		/// </summary>
		public void AddSubItem(string name, List<string> files, string category, string shortName, int uniqueID)
		{
			SubItemDataType data = new SubItemDataType();
			
			data.name = name;
			data.files = files;
			data.category = category;
			data.shortName = shortName;
			data.uniqueID = uniqueID;

			subItems.Add(data);
		}

		/// <summary>
		/// Single-file form: wraps the file name in a new one-item list.
		/// </summary>
		public void AddSubItem(string name, string file, string category, string shortName, int uniqueID)
		{
			SubItemDataType data = new SubItemDataType();
			
			data.name = name;
			data.files = new List<string>();
			data.files.Add(file);
			data.category = category;
			data.shortName = shortName;
			data.uniqueID = uniqueID;

			subItems.Add(data);
		}
	}

	/// <summary>
	/// Keyed by product id; static, so each Awake overwrites the same entries.
	/// </summary>
	public static Dictionary<string, ItemType> products = new Dictionary<string, ItemType>();
	public event Action productsUpdated;
	
	/// <summary>
	/// Ids sent in the product request; LoadProducts adds any key of products not yet in it.
	/// </summary>
	private static List<string> productList;

	private static MenuList previewsPage;

	private static int _unlockedGameCount = 0;

	/// <summary>
	/// Scratch flag for ProductListReceived's search for an existing button.
	/// </summary>
	private static bool _alreadyExists = false;

	/// <summary>
	/// True from BuyItem until a purchase callback; BuyItem calls in between are ignored.
	/// </summary>
	private static bool _makingPurchase = false;

	void Awake()
	{
		// Store events are routed to the callbacks below.
		StoreKitManager.restoreTransactionsFinishedEvent 	+= RestoreCompleted;
		StoreKitManager.restoreTransactionsFailedEvent		+= RestoreFailed;
		StoreKitManager.purchaseSuccessfulEvent				+= PurchaseCompleted;
		StoreKitManager.purchaseCancelledEvent				+= PurchaseCancelled;
		StoreKitManager.purchaseFailedEvent					+= PurchaseFailed;
		StoreKitManager.productListReceivedEvent			+= ProductListReceived;
		StoreKitManager.productListRequestFailedEvent		+= ProductListFailed;
		
		products[MINIGAME_1_PID] = new ItemType();
		products[MINIGAME_1_PID].Set ("", "Monte Carlo + 10 more!", "", PurchaseItemType.MINI_GAME);
		// Monte Carlo gets unique id 2 and Lock & Launch id 3; both carry the minigame product id
		// as category.
		products[MINIGAME_1_PID].AddSubItem("Monte Carlo", new List<string>(new string[] { "AlarmsTab2/ContentPageUnlocked1" }), MINIGAME_1_PID, "monte", UID_MONTE);
		products[MINIGAME_1_PID].AddSubItem("Lock & Launch", new List<string>(new string[] { "Img_Dunk_BombaxFlying", "Img_Dunk_Bomax", "Img_Dunk_BombaxJumpVertical_B" }), MINIGAME_1_PID, "dunk", UID_DUNK);

		products[SOUND_PK_3_PID] = new ItemType();
		products[SOUND_PK_7_PID] = new ItemType();
		products[SOUND_PK_12_PID] = new ItemType();

		products[SOUND_PK_3_PID].Set ("", "", "", PurchaseItemType.SOUND_PACK);
		products[SOUND_PK_7_PID].Set ("", "", "", PurchaseItemType.SOUND_PACK);
		products[SOUND_PK_12_PID].Set ("", "", "", PurchaseItemType.SOUND_PACK);

		products[SOUND_PK_3_PID].AddSubItem("Ringtone 1", "Sound_Ringtone_01", "", "", UID_RINGTONE1);
		products[SOUND_PK_3_PID].AddSubItem("Ringtone 2", "Sound_Ringtone_02", "", "", UID_RINGTONE2);
		products[SOUND_PK_3_PID].AddSubItem("Ringtone 3", "Sound_Ringtone_03", "", "", UID_RINGTONE3);

		products[SOUND_PK_7_PID].AddSubItem("Ringtone 4", "Sound_Ringtone_04", "", "", UID_RINGTONE4);
		products[SOUND_PK_7_PID].AddSubItem("Ringtone 5", "Sound_Ringtone_05", "", "", UID_RINGTONE5);
		products[SOUND_PK_7_PID].AddSubItem("Ringtone 6", "Sound_Ringtone_06", "", "", UID_RINGTONE6);
		products[SOUND_PK_7_PID].AddSubItem("Ringtone 7", "Sound_Ringtone_07", "", "", UID_RINGTONE7);
		products[SOUND_PK_7_PID].AddSubItem("Ringtone 8", "Sound_Ringtone_08", "", "", UID_RINGTONE8);
		products[SOUND_PK_7_PID].AddSubItem("Ringtone 9", "Sound_Ringtone_09", "", "", UID_RINGTONE9);
		products[SOUND_PK_7_PID].AddSubItem("Ringtone 10", "Sound_Ringtone_10", "", "", UID_RINGTONE10);

		products[SOUND_PK_12_PID].AddSubItem("Ringtone 11", "Sound_Ringtone_11", "", "", UID_RINGTONE11);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 12", "Sound_Ringtone_12", "", "", UID_RINGTONE12);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 13", "Sound_Ringtone_13", "", "", UID_RINGTONE13);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 14", "Sound_Ringtone_14", "", "", UID_RINGTONE14);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 15", "Sound_Ringtone_15", "", "", UID_RINGTONE15);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 16", "Sound_Ringtone_16", "", "", UID_RINGTONE16);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 17", "Sound_Ringtone_17", "", "", UID_RINGTONE17);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 18", "Sound_Ringtone_18", "", "", UID_RINGTONE18);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 19", "Sound_Ringtone_19", "", "", UID_RINGTONE19);
		products[SOUND_PK_12_PID].AddSubItem("Ringtone 20", "Sound_Ringtone_20", "", "", UID_RINGTONE20);
		// Starts with two ids; LoadProducts then appends the other two sound pack ids from the
		// keys of products.
		productList = new List<string>
		{
			MINIGAME_1_PID,
			SOUND_PK_3_PID
		};

		LoadProducts();
	}

	public static void LoadProducts()
	{
		// Only ids missing from the list are added, so repeat calls send no duplicates.
		foreach (string product in products.Keys)
		{
			if (!productList.Contains(product))
				productList.Add(product);
		}
		
		// Asks the store for data on every listed product; the reply comes to ProductListReceived
		// or ProductListFailed.
		if (productList.Count > 0)
			StoreKitBinding.requestProductData(productList.ToArray());
	}

	public static void RestorePurchases()
	{
		// The busy flag stays up until RestoreCompleted or RestoreFailed clears it.
		UIManager.SHOW_BUSY_INDICATOR = true;
		StoreKitBinding.restoreCompletedTransactions();
	}

	public static void BuyItem(string itemID)
	{
		if (_makingPurchase)
			return;
		
		_makingPurchase = true;

		// Marks the alarms tab's purchase view as needing a refresh.
		AlarmsTab.iapPurchasesDirty = true;

		UIManager.SHOW_BUSY_INDICATOR = true;
		// Quantity one; the result arrives in PurchaseCompleted, PurchaseCancelled or
		// PurchaseFailed.
		StoreKitBinding.purchaseProduct(itemID, 1);
	}

	public static void ShowDetailsPage(string productID)
	{
		// Hides the tab bar, the current view, the purchases list and all previews before showing
		// the details page for the id.
		UIManager.tabBar.fadeOut();
		UIManager.view.gameObject.SetActive(false);
		
		GameObject detailsPageObj = AlarmsTab.inst.transform.FindChild("alarms_ui/SubPageManager/InAppPurchasesPage/DetailsPage").gameObject;
		GameObject IAPPreviews = detailsPageObj.transform.FindChild("Contents/IAPPreviews").gameObject;

		AlarmsTab.inst.transform.FindChild("alarms_ui/SubPageManager/InAppPurchasesPage/Contents").gameObject.SetActive(false);

		foreach (Transform t in IAPPreviews.transform)
		{
			t.gameObject.SetActive(false);
		}

		// Set before activating, so a first activation's Awake already sees this id, and onShow
		// follows it.
		detailsPageObj.GetComponent<InAppDetailsPage>().productID = productID;
		detailsPageObj.SetActive(true);

		detailsPageObj.GetComponent<InAppDetailsPage>().onShow();
	}

	//////////////////////////////
	// Store Kit Callbacks
	//////////////////////////////

	void RestoreCompleted()
	{
		UIManager.hideBusyIndicator();
		UIManager.SHOW_BUSY_INDICATOR = false;
		
		UnityEngine.Debug.Log("***** RESTORE COMPLETED! *****");
	}

	void RestoreFailed(string reason)
	{
		UIManager.hideBusyIndicator();
		UIManager.SHOW_BUSY_INDICATOR = false;

		UnityEngine.Debug.Log("!!!!! RESTORE FAILED! !!!!! - " + reason);
	}

	void PurchaseCompleted(StoreKitTransaction transaction)
	{
		_makingPurchase = false;

		string id = transaction.productIdentifier;

		// The id indexes products directly, so a transaction for an id not in the catalogue throws
		// KeyNotFoundException.
		products[id].purchased = true;
		
		if (id == MINIGAME_1_PID)
		{
			// Saves the highest minigame id, 2, and the Monte Carlo bought flag as 1.
			PlayerPrefs.SetInt("MinigameMaxID", 2);
			PlayerPrefs.SetInt("M2_ITEM0_PURCHASED", products[id].purchased ? 1 : 0);
		}

		// The id without its first three characters, lowercased, names the variation marked as
		// purchased.
		VariationManager.inst.setSubItemVariation(id.Substring(3).ToLower(), VariationManager.PURCHASED_ID);

		// One flag per product kind; any bought sound pack sets the shared sounds flag to 1.
		if (products[id].itemType == PurchaseItemType.MINI_GAME)
			PlayerPrefs.SetInt("IAP_MinigamesUnlocked", products[id].purchased ? 1 : 0);
		else if (products[id].itemType == PurchaseItemType.SOUND_PACK)
			PlayerPrefs.SetInt("IAP_SoundsUnlocked", products[id].purchased ? 1 : 0);

		UIManager.SHOW_BUSY_INDICATOR = false;
		UIManager.hideBusyIndicator();
	}

	void PurchaseCancelled(string reason)
	{
		_makingPurchase = false;
		
		UnityEngine.Debug.Log("***** PURCHASE CANCELLED! *****");
		
		UIManager.SHOW_BUSY_INDICATOR = false;
		UIManager.hideBusyIndicator();
	}

	void PurchaseFailed(string reason)
	{
		_makingPurchase = false;

		UIManager.SHOW_BUSY_INDICATOR = false;
		UIManager.hideBusyIndicator();

		UnityEngine.Debug.Log("!!!!! PURCHASE FAILED! !!!!! - " + reason);
	}

	void ProductListReceived(List<StoreKitProduct> productList)
	{
		// Counts only buttons made in this call, so a later reply starts stacking again from the
		// top position.
		int updateY = 0;
		
		// Products that already have an IAPItem with the same id are skipped; the rest store the
		// store price and get a BuyButton instance with title, price and id.
		foreach(StoreKitProduct product in productList)
		{
			_alreadyExists = false;
			
			foreach (IAPItem button in FindObjectsOfType(typeof(IAPItem)))
			{
				if (button.productID == product.productIdentifier)
				{
					_alreadyExists = true;
					break;
				}
			}
			
			if (!_alreadyExists)
			{
				products[product.productIdentifier].price = product.price;
				GameObject buyButton = (GameObject)Instantiate(Resources.Load("BuyButton"));
				buyButton.GetComponent<IAPItem>().Initialize(product.title, product.price, product.productIdentifier, product.productIdentifier);
				buyButton.transform.parent = AlarmsTab.inst.transform.FindChild("alarms_ui/SubPageManager/InAppPurchasesPage/Contents");
				// Buttons stack 2.82 units apart from y 0.754: the first at 0.754, the second at
				// -2.066.
				buyButton.transform.localPosition = new Vector3(0.0f, (0.754f - updateY * 2.82f), 0.0f);

				++updateY;
			}
		}
		
		UIManager.SHOW_BUSY_INDICATOR = false;
	}

	void ProductListFailed(string reason)
	{
		UIManager.hideBusyIndicator();
		UIManager.SHOW_BUSY_INDICATOR = false;

		UnityEngine.Debug.Log("!!!!! LOAD PRODUCTS FAILED! !!!!! - " + reason);
	}
}
