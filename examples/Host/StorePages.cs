// The alarms tab's store pages: the purchases page with its list, restore button, game and sound
// previews, and the product details page. Nothing in the scripts opens the purchases page, so it
// stands beside the screen (x 12), active, as a page slid off to the side.
using UnityEngine;

public static class StorePages
{
	public static InAppPurchasesPage PurchasesPage(AlarmsTab tab, Transform pages)
	{
		InAppPurchasesPage page = AlarmPages.Page<InAppPurchasesPage>(tab, pages, "InAppPurchasesPage", null, null);
		Transform t = page.transform;
		t.localPosition = new Vector3(12, 0, 0);
		page.restoreButton = Make.Button("Restore", t, "RESTORE", 0, 5, 4, 1);
		MenuList contents = Make.List("Contents", t, 3, new[] { "Games", "Sounds" }, new[] { 0, 1 });
		Previews(tab, t);
		GameObject sounds = Make.Obj("SoundPreviews", t, 0, -3, -2);
		foreach (string id in new[] { PurchaseManager.SOUND_PK_3_PID, PurchaseManager.SOUND_PK_7_PID, PurchaseManager.SOUND_PK_12_PID })
			Make.Text(id, sounds.transform, id, 0, -sounds.transform.childCount);
		sounds.SetActive(false);
		Details(tab, t, contents.gameObject);
		return page;
	}

	// The minigame preview page: two pages, each with its preview sprite; a tap turns the page.
	static void Previews(AlarmsTab tab, Transform parent)
	{
		MinigamePreviewPage p = AlarmPages.Page<MinigamePreviewPage>(tab, parent, "GamePreviews", null, null);
		p.transform.localPosition = new Vector3(0, -2, -2);
		string[] art = { "ContentPageUnlocked1", "Img_Dunk_BombaxFlying" };
		for (int i = 0; i < 2; i++)
		{
			GameObject page = Make.Obj("PreviewPage" + (i + 1), p.transform);
			page.AddComponent<BoxCollider>().size = new Vector3(8, 6, 0.2f);
			Make.Sprite("PreviewContent", page.transform, art[i]);
			page.SetActive(i == 0);
		}
		p.gameObject.SetActive(false);
	}

	static void Details(AlarmsTab tab, Transform parent, GameObject contents)
	{
		InAppDetailsPage d = AlarmPages.Page<InAppDetailsPage>(tab, parent, "DetailsPage", "BACK", null);
		d.transform.localPosition = new Vector3(0, 0, -3);
		d.parent = contents;
		Make.Obj("AlarmsTab", d.transform);
		Transform c = Make.Obj("Contents", d.transform).transform;
		Make.List("PreviewsList", c, 3, new string[0], new int[0]);
		Make.Obj("IAPPreviews", c).SetActive(false);
		d.checkMark = Make.Sprite("CheckMark", d.transform, "checkmark", 3, 5).transform;
		d.gameObject.SetActive(false);
	}
}
