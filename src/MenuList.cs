/*
 * A vertical list of text rows built from entryStrings, each with an id in entryIDs. build hides
 * old rows, optionally appends the Import New and Record New entries, sizes the background and
 * colliders to the row count, sorts the strings with their ids kept paired, and makes one
 * ListEntry per string. A row's click arrives as its index and is passed on as that row's id
 * through entryClicked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class MenuList : MonoBehaviour 
{
	/// <summary>
	/// Rows are 1.3 units apart; FUDGE trims the background height and offsets the bottom piece.
	/// </summary>
	private const float ENTRY_HEIGHT = 1.3f;
	private const float FUDGE = 0.34f;
	
	public tk2dTextMesh lblHeading;
	public string heading;
	
	public tk2dSlicedSprite middle;
	public tk2dSlicedSprite bottom;
	
	public List<string> entryStrings;
	public List<ListEntry> entries;
	public List<int> entryIDs;
	
	// this entry will be instantiated for every entry in the list
	public ListEntry entryPrefab;
	
	public event Action<int> entryClicked;
	
	public InputResponder dragPassthrough;
	
	public List<string> dynamicContentEntries;
	public List<int> dynamicContentIDs;
	
	private bool dynamicEntriesOnTop;
	private AlarmsTab alarmsTab;
	private PageView iapPurchasesPage;

	private void Awake()
	{
		alarmsTab = transform.parent.parent.Find("AlarmsTab").GetComponent<AlarmsTab>();
		
		if (transform.parent.FindChild("InAppPurchasesPage") != null) 
		{
			iapPurchasesPage = transform.parent.FindChild("InAppPurchasesPage").GetComponent<PageView>();
		}
		
		if (heading != null && heading.Length > 0)
			lblHeading.text = heading;
		
		build();
	}
	
	public void AddDynamicEntry(string text, int uniqueID)
	{
		// When dynamicEntriesOnTop is set the text gets an asterisk; ClearDynamicEntries removes
		// by the same rule, so the flag must not change between the two.
		entryStrings.Add(text + (dynamicEntriesOnTop ? "*" : ""));
		entryIDs.Add(uniqueID);
	}
	
	public void ClearDynamicEntries()
	{
		for (int i = 0; i < dynamicContentEntries.Count; i++)
		{
			// List.Remove drops only the first match of each string and each id.
			entryStrings.Remove(dynamicContentEntries[i] + (dynamicEntriesOnTop ? "*" : ""));
			entryIDs.Remove(dynamicContentIDs[i]);
		}
		
		entryStrings.Sort();
	}
	
	public void build()
	{
		for (int i = 0; i < entries.Count; i++)
		{
			entries[i].gameObject.SetActive(false);
		}
		
		entries = new List<ListEntry>();
		
		if (dynamicContentEntries != null)
		{
			AddDynamicEntry("Import New", (int) DynamicContentTypes.IMPORT);
			AddDynamicEntry("Record New", (int) DynamicContentTypes.RECORD);
		}
		
		// With 4 strings the middle is 4 times 1.3 minus 0.34, 4.86 high, and the bottom piece
		// sits at -4.86.
		middle.dimensions = new Vector2(middle.dimensions.x, ENTRY_HEIGHT * entryStrings.Count - FUDGE);
		bottom.transform.localPosition = new Vector3(bottom.transform.localPosition.x, -ENTRY_HEIGHT * entryStrings.Count + FUDGE, bottom.transform.localPosition.z);
		bottom.boxCollider.center = new Vector3(bottom.boxCollider.center.x, ENTRY_HEIGHT * entryStrings.Count / 2.0f - FUDGE - 0.085f, bottom.boxCollider.center.z);
		middle.boxCollider.size = new Vector3(10, ENTRY_HEIGHT * entryStrings.Count - FUDGE, middle.boxCollider.size.z);
		
		// Array.Sort reorders the ids by a copy of the strings, then the strings are sorted alone;
		// both use the default string order, so each id stays with its string.
		int[] ids = entryIDs.ToArray();
		Array.Sort(entryStrings.ToArray(), ids);
		entryIDs = new List<int>(ids);
		entryStrings.Sort();
		
		for (int i = 0; i < entryStrings.Count; i++)
		{
			ListEntry entry = entries.Find((ListEntry e) => i == e.index);
			
			if (!entry)
			{
				entry = Instantiate(entryPrefab) as ListEntry;
				
				entry.transform.parent = transform;
				// Row i sits 1.3 times i below the first, whose offset is -(0.34 - 0.308), -0.032.
				entry.transform.localPosition = new Vector3(0.0f, -(FUDGE - 0.308f) - ENTRY_HEIGHT * i, -1.764f);
				entry.index = i;
				entry.label.text = entryStrings[i].ToUpper();
				entry.list = this;
				
				entries.Add(entry);
			}
			
			entry.gameObject.SetActive(true);
		}
	}
	
	public void entryWasClicked(int index)
	{
		selectedIndex = index;
		if (onEntrySelected != null)
			onEntrySelected(this, index);
		// Listeners get the row's id, not its position.
		entryClicked(entryIDs[index]);
	}
}
