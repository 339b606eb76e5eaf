/*
 * The page for choosing the alarm's minigame. Awake places a button over list rows 1 and 2 that
 * forwards a mouse click to the row. onShow marks Monte Carlo with an asterisk until the minigame
 * product is bought, enables the checkmark and MinigameController.randomAllowed only once it is,
 * and sets each row's lock from the number in its shadow label. Clicking a row then saves the
 * choice as MinigameID, or shows the checkmark's child when choosing is not allowed.
 */
using UnityEngine;

public class MinigamesPage : AlarmPageView 
{
	public MenuList list;
	public GameObject checkmark;

	private bool randomAllowed;

	public override void Awake()
	{
		base.Awake();
		
		for (int i = 0; i < list.entries.Count; i++)
		{
			if (i != 1 && i != 2)
				continue;

			ListEntry entry = list.entries[i];
			InputResponder btn = new GameObject().AddComponent<InputResponder>();
			btn.transform.parent = entry.transform.parent;
			btn.transform.position = entry.transform.position;

			btn.lockY = true;
			btn.drawOutline = false;
			btn.addCenteredCollider(entry.transform.position, 10.0f, 1.3f);
			btn.onTouch = () => entry.onClick(KeyCode.Mouse0);
			// The collider is off, so the button takes no touches until something turns it on.
			btn.GetComponent<BoxCollider>().enabled = false;
		}

		list.entryClicked += minigameEntryClicked;
	}

	public override void onShow()
	{
		base.onShow();

		if (!PurchaseManager.products[PurchaseManager.MINIGAME_1_PID].purchased)
		{
			list.entryStrings[2] = list.entries[2].label.text = "MONTE CARLO *";
		}
		else
		{
			list.entryStrings[2] = list.entries[2].label.text = "MONTE CARLO";
		}


		checkmark.SetActive(false);
		
		randomAllowed = PurchaseManager.products[PurchaseManager.MINIGAME_1_PID].purchased;
		MinigameController.randomAllowed = randomAllowed;
		
		if (randomAllowed)
		{
			setCheckmarkForEntry(PlayerPrefs.GetInt("MinigameID", 0));
		}

		foreach (Transform t in list.transform)
		{
			if (t.name == "Helper")
				continue;

			ListEntry entry = t.GetComponent<ListEntry>();
			// Each row's number is read from its ListItem_Shadow text, so that text must parse as
			// an integer.
			int index = int.Parse(t.FindChild("ListItem_Shadow").GetComponent<tk2dTextMesh>().text);

			if (index == 0 || index == 1)
			{
				// Rows 0 and 1 end up unlocked: LockEntry(true) clears Locked.
				entry.Locked = false;
				entry.LockEntry(true);
			}

			if (index == 2)
			{
				bool unlocked = PurchaseManager.products[PurchaseManager.MINIGAME_1_PID].purchased;
				entry.Locked = !unlocked;
				entry.LockEntry(unlocked);
			}
		}
	}

	void setCheckmarkForEntry(int i)
	{
		if (i < 3)
		{
			// Child names run in reverse: choice 0 goes beside child "2" and choice 2 beside child
			// "0", 1.2 units to the right.
			checkmark.transform.position = list.transform.FindChild((2 - i) + "").position + Vector3.right * 1.2f;
			checkmark.SetActive(true);
		}
		else
		{
			// Choices 3 and up hide the checkmark and its child.
			checkmark.transform.GetChild(0).gameObject.SetActive(false);
			checkmark.SetActive(false);
		}
	}

	void minigameEntryClicked(int i)
	{
		if (randomAllowed)
		{
			setCheckmarkForEntry(i);
			PlayerPrefs.SetInt("MinigameID", i);
		}
		else
		{
			checkmark.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
}
