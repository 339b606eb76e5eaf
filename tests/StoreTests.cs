/*
 * Tests the in-app purchase pages on the Alarms tab, MenuList sorting and sizing, and the
 * KiipController reward checks. Purchases go through StoreKitBinding.completePurchaseForTest; buy,
 * restore and checkmark taps are checked to set AlarmsTab.iapPurchasesDirty without buying
 * anything. Reward checks are read back from FunSDK.log: Moments keeps the text of each queued
 * moment, and Days writes the three PlayerPrefs the streak check reads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	const string Store = "UI/AlarmsTab/alarms_ui/SubPageManager/InAppPurchasesPage/";

	/// <summary>
	/// GameObject.Find returns only active objects, so a hidden page reads as null in the
	/// assertions below.
	/// </summary>
	static GameObject Go(string path) { return GameObject.Find(path); }

	/// <summary>
	/// Fails with a plain assertion before tapping a missing object.
	/// </summary>
	static void Tap(GameObject go) { Assert.True(go != null); Device.Tap(go); }

	/// <summary>
	/// Returns the i-th row of the store's contents list.
	/// </summary>
	static ListEntry Row(int i) { return Go(Store + "Contents").GetComponent<MenuList>().entries[i]; }

	/// <summary>
	/// Whether the first minigame product is marked as purchased.
	/// </summary>
	static bool Purchased { get { return PurchaseManager.products[PurchaseManager.MINIGAME_1_PID].purchased; } }

	[Fact]
	public void BuyAnswersUnpaidRestoreFindsNothingAndOnlyTheTestsOwnCallPays()
	{
		Support.Fresh();
		Support.Start("Clock");
		IAPItem[] items = Object.FindObjectsOfType(typeof(IAPItem)).Cast<IAPItem>().ToArray();
		// The four products are compared after sorting by ID, so the order in which they are found
		// does not matter.
		Assert.Equal(new[] { "100MG2N3", "200SP1", "200SP2", "200SP3" }, items.Select(i => i.productID).OrderBy(s => s));
		foreach (IAPItem i in items)
			Assert.Equal(i.productID, i.transform.FindChild("Viewport/Content/Title_text").GetComponent<tk2dTextMesh>().text);

		Tap(Go("ClockTab"));
		// With the clock tab shown, no buy button is active.
		Assert.Null(Go("BuyButton(Clone)"));
		Tap(Go("UI/TabBar/AlarmsTab"));
		for (int n = 0; n < 2; n++)
		{
			AlarmsTab.iapPurchasesDirty = false;
			// Each buy tap only sets the dirty flag. The product stays unpaid, the busy indicator
			// stays off, and the unlock pref stays at 0 after both taps.
			Tap(Go(Store + "Contents/BuyButton(Clone)"));
			Assert.True(AlarmsTab.iapPurchasesDirty);
			Assert.False(Purchased);
			Assert.False(UIManager.SHOW_BUSY_INDICATOR);
			Assert.Null(Go("BusyIndicator"));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("IAP_MinigamesUnlocked"));

		Tap(Go(Store + "Restore"));
		Assert.False(Purchased);
		Assert.False(UIManager.SHOW_BUSY_INDICATOR);

		// The test call alone completes the purchase and writes the four prefs listed below.
		StoreKitBinding.completePurchaseForTest(PurchaseManager.MINIGAME_1_PID);
		Assert.True(Purchased);
		Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { "MinigameMaxID", "M2_ITEM0_PURCHASED", "IAP_MinigamesUnlocked", "Variation_mg2n3" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void StorePagesOpenTheirSubpagesDetailsAndPreviews()
	{
		Support.Fresh();
		Support.Start("Clock");
		// Row 0 opens the game previews. Tapping page 1 hides it, page 2 brings it back, and
		// tapping row 0 again closes the previews.
		Tap(Row(0).gameObject);
		Assert.NotNull(Go(Store + "GamePreviews/PreviewPage1"));
		Tap(Go(Store + "GamePreviews/PreviewPage1"));
		Assert.Null(Go(Store + "GamePreviews/PreviewPage1"));
		Tap(Go(Store + "GamePreviews/PreviewPage2"));
		Assert.NotNull(Go(Store + "GamePreviews/PreviewPage1"));
		Tap(Row(0).gameObject);
		Assert.Null(Go(Store + "GamePreviews"));
		Tap(Row(1).gameObject);
		Assert.NotNull(Go(Store + "SoundPreviews"));

		// Opening the details hides both the contents and the tab bar.
		Tap(Go(Store + "Contents/BuyButton(Clone)/Details"));
		Assert.NotNull(Go(Store + "DetailsPage"));
		Assert.Null(Go("UI/TabBar"));
		Assert.Null(Go(Store + "Contents"));
		AlarmsTab.iapPurchasesDirty = false;
		// The checkmark only marks the purchases as dirty and does not buy.
		Tap(Go(Store + "DetailsPage/CheckMark"));
		Assert.True(AlarmsTab.iapPurchasesDirty);
		Assert.False(Purchased);

		Tap(Go(Store + "DetailsPage/BACK"));
		Assert.Null(Go(Store + "DetailsPage"));
		Assert.NotNull(Go(Store + "Contents"));
		Assert.NotNull(Go("UI/TabBar"));

		// Once the purchase is complete, the details page shows its checkmark.
		StoreKitBinding.completePurchaseForTest(PurchaseManager.MINIGAME_1_PID);
		PurchaseManager.ShowDetailsPage(PurchaseManager.MINIGAME_1_PID);
		Player.Run(0.1f);
		Assert.NotNull(Go(Store + "DetailsPage/CheckMark"));
	}

	// Back first closes an open game preview; a sound pack's details never show the checkmark.
	[Fact]
	public void DetailsBackClosesThePreviewFirstAndSoundPacksHaveNoCheckmark()
	{
		Support.Fresh();
		Support.Start("Clock");
		PurchaseManager.ShowDetailsPage(PurchaseManager.SOUND_PK_3_PID);
		Player.Run(0.1f);
		// A sound pack's details page has no checkmark, and BACK from it returns straight to the
		// contents.
		Assert.Null(Go(Store + "DetailsPage/CheckMark"));
		Tap(Go(Store + "DetailsPage/BACK"));
		Assert.Null(Go(Store + "DetailsPage"));
		Assert.NotNull(Go(Store + "Contents"));

		StoreKitBinding.completePurchaseForTest(PurchaseManager.MINIGAME_1_PID);
		Tap(Row(0).gameObject);
		PurchaseManager.ShowDetailsPage(PurchaseManager.MINIGAME_1_PID);
		Player.Run(0.1f);
		// With a game preview open behind the details, BACK closes the preview and leaves the
		// details page open.
		Tap(Go(Store + "DetailsPage/BACK"));
		Assert.Null(Go(Store + "GamePreviews"));
		Assert.NotNull(Go(Store + "DetailsPage"));
	}

	// A sound pack's preview row shows its preview; BACK closes the preview, then the page.
	[Fact]
	public void APreviewRowShowsItsPreviewAndBackClosesItFirst()
	{
		Support.Fresh();
		Support.Start("Clock");
		Transform details = AlarmsTab.inst.transform.FindChild("alarms_ui/SubPageManager/InAppPurchasesPage/DetailsPage");
		MenuList list = details.FindChild("Contents/PreviewsList").GetComponent<MenuList>();
		// The row is added before the details page is shown, so the list builds a BIRDS row for ID
		// 0.
		list.entryStrings.Add("Birds");
		list.entryIDs.Add(0);
		PurchaseManager.ShowDetailsPage(PurchaseManager.SOUND_PK_3_PID);
		// The preview sprite is placed under IAPPreviews so that tapping the row can show it.
		GameObject preview = Make.Sprite("BirdsPreview", details.FindChild("Contents/IAPPreviews"), "birds").gameObject;
		Player.Run(0.1f);
		Tap(Device.Find(Store + "DetailsPage/Contents/PreviewsList/BIRDS"));
		Assert.True(preview.activeInHierarchy);
		Tap(Go(Store + "DetailsPage/BACK"));
		Assert.False(preview.activeInHierarchy);
		Assert.NotNull(Go(Store + "DetailsPage/Contents/PreviewsList"));
		Tap(Go(Store + "DetailsPage/BACK"));
		Assert.Null(Go(Store + "DetailsPage"));
	}

	// Rows given out of order are sorted with their IDs; the background counts the two dynamic rows.
	[Fact]
	public void AListSortsItsIDsWithItsNamesAndCountsItsDynamicRows()
	{
		Support.Fresh();
		GameObject holder = Make.Obj("Holder", null);
		// The holder stays inactive until dynamicContentEntries is set, so the list is only built
		// on activation.
		holder.SetActive(false);
		Make.Obj("AlarmsTab", holder.transform);
		MenuList list = Make.List("List", Make.Obj("Page", holder.transform).transform, 0, new[] { "Sounds", "Games" }, new[] { 1, 0 });
		list.dynamicContentEntries = new System.Collections.Generic.List<string>();
		holder.SetActive(true);
		Assert.Equal(new[] { "GAMES", "IMPORT NEW", "RECORD NEW", "SOUNDS" }, list.entries.Select(e => e.label.text));
		Assert.Equal(new[] { 0, (int)DynamicContentTypes.IMPORT, (int)DynamicContentTypes.RECORD, 1 }, list.entryIDs);
		// For four rows the height is 1.3 * 4 - 0.34 = 4.86, on the sprite and on its collider
		// alike.
		Assert.Equal(1.3f * 4 - 0.34f, list.middle.dimensions.y, 3);
		Assert.Equal(1.3f * 4 - 0.34f, list.middle.boxCollider.size.y, 3);
	}

	static string[] Moments()
	{
		// Drops the 23-character "Setting queuedText to: " prefix, leaving only the moment's text.
		return FunSDK.log.Where(l => l.StartsWith("Setting queuedText to: ")).Select(l => l.Substring(23)).ToArray();
	}

	static void Days(int last, int current, int streak)
	{
		PlayerPrefs.SetInt("Last_Day_Played", last);
		PlayerPrefs.SetInt("Curr_Day_Of_Year", current);
		PlayerPrefs.SetInt("Consecutive_Days_Played", streak);
	}

	[Fact]
	public void RewardChecksQueueTheirMomentsThroughTheLog()
	{
		Support.Fresh();
		FunSDK.log.Clear();
		KiipController.CheckGamesPlayed(5);
		KiipController.CheckPlayerFlawlessGames(1);
		KiipController.CheckAll3GamesPlayed(3);
		// Last day 40, today 41 and a streak of 1 name a 2-day streak.
		Days(40, 41, 1);
		KiipController.CheckConsecutiveDayPlay();
		PlayerPrefs.SetInt("MarkingSounds", 10);
		KiipController.CheckVariedSounds();
		KiipController.CheckGameSoundCombinations(Minigame.MINIGAME_SIMON, "simon_chirp_0");
		Assert.Equal(new[] { "Finish 5 Games!", "Perfection!", "Played all 3 games", "2 day streak", "10 varied sounds!", "Chirping gets Simons attention!" }, Moments());
		// The log also carries the queue priority line.
		Assert.Contains("Queue priority: 70", FunSDK.log);
	}

	// Only the named counts queue a moment; others, and Simon's sounds in other games, queue none.
	[Fact]
	public void OnlyTheNamedCountsAndSoundsQueueMoments()
	{
		Support.Fresh();
		FunSDK.log.Clear();
		// Only 5, 25 and 50 games queue a moment. Flawless counts 1 to 3 give the three
		// "Perfection" moments, and 0 and 4 give none.
		foreach (int n in new[] { 4, 5, 25, 26, 50 }) KiipController.CheckGamesPlayed(n);
		foreach (int n in new[] { 0, 1, 2, 3, 4 }) KiipController.CheckPlayerFlawlessGames(n);
		// Two of these three calls queue "Played all 3 games".
		foreach (int n in new[] { 2, 3, 255 }) KiipController.CheckAll3GamesPlayed(n);
		// Varied sound counts from 20 to 300 queue moments, and 9 and 301 queue none.
		foreach (int n in new[] { 9, 20, 50, 100, 150, 200, 250, 300, 301 })
		{
			PlayerPrefs.SetInt("MarkingSounds", n);
			KiipController.CheckVariedSounds();
		}
		foreach (string s in new[] { "simon_shake_0", "simon_growl_0" })
		{
			KiipController.CheckGameSoundCombinations(Minigame.MINIGAME_SIMON, s);
			// Simon's sounds queue moments only when paired with the Simon game.
			KiipController.CheckGameSoundCombinations(Minigame.MINIGAME_WHACK, s);
		}
		Assert.Equal(new[] { "Finish 5 Games!", "Finish 25 Games!", "Finish 50 Games!", "Perfection!", "Perfection x2!", "Perfection x3!",
			"Played all 3 games", "Played all 3 games", "20 varied sounds!", "50 varied sounds!", "100 varied sounds!", "150 varied sounds!",
			"200 varied sounds!", "250 varied sounds!", "300 varied sounds!", "Shaking gets Simons attention!", "Growling makes Simon so mad he CRIES!" }, Moments());
	}

	// The streak: the first day is kept; the next day names 2, 3, 4 and 7 days; the same day or the
	// day before names none; a skipped day resets the streak.
	[Fact]
	public void DayStreaksAreReadFromPlayerPrefsAndResetWhenADayIsSkipped()
	{
		Support.Fresh();
		FunSDK.log.Clear();
		PlayerPrefs.SetInt("Curr_Day_Of_Year", 100);
		// With no last day stored, the first call records day 100 and a streak of 0.
		KiipController.CheckConsecutiveDayPlay();
		Assert.Equal(new[] { 100, 0 }, new[] { PlayerPrefs.GetInt("Last_Day_Played"), PlayerPrefs.GetInt("Consecutive_Days_Played", -1) });
		// On the next day, streaks 1, 2, 3 and 6 name 2, 3, 4 and 7 days, and 0 and 4 name none.
		foreach (int streak in new[] { 0, 1, 2, 3, 4, 6 })
		{
			Days(100, 101, streak);
			KiipController.CheckConsecutiveDayPlay();
		}
		Days(100, 100, 2);
		KiipController.CheckConsecutiveDayPlay();
		Days(100, 99, 2);
		KiipController.CheckConsecutiveDayPlay();
		Assert.Equal(new[] { "2 day streak", "3 day streak", "4 day streak", "7 day streak" }, Moments());
		// The call for the day before logs "No Prize!!!" last and leaves the streak at 2.
		Assert.Equal("No Prize!!!", FunSDK.log.Last());
		Assert.Equal(2, PlayerPrefs.GetInt("Consecutive_Days_Played"));

		// Day 103 skips two days, so the streak drops to 0 and no new moment is queued.
		Days(100, 103, 3);
		KiipController.CheckConsecutiveDayPlay();
		Assert.Equal(0, PlayerPrefs.GetInt("Consecutive_Days_Played"));
		Assert.Equal(4, Moments().Length);
	}
}
