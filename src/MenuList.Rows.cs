using UnityEngine;
using System.Collections.Generic;
using System;

public partial class MenuList {
	/// <summary>
	/// Index of the entry clicked last.
	/// </summary>
	public int selectedIndex = -1;
	
	public event Action<MenuList, int> onEntrySelected;
	
	public AudioPlayer.ClipMixers clipMixers;
	
	/// <summary>
	/// What a row made by add does when it is clicked, by row index.
	/// </summary>
	private Dictionary<int, Action> rowActions = new Dictionary<int, Action>();
	
	/// <summary>
	/// Indices of the entries that are showing.
	/// </summary>
	public List<int> activeIDs {
		get {
			List<int> ids = new List<int>();
			for (int i = 0; i < entries.Count; i++) {
				if (entries[i].gameObject.activeSelf) ids.Add(i);
			}
			return ids;
		}
	}
	
	public int add(string text, Action action) {
		return add(text, AudioPlayer.Style.Builtin, action);
	}
	
	/// <summary>
	/// Appends a row under the others; its click runs action. Returns the row's index. Added rows
	/// have the ID -1.
	/// </summary>
	public int add(string text, AudioPlayer.Style style, Action action) {
		int index = entries.Count;
		
		ListEntry entry = null;
		foreach (ListEntry old in GetComponentsInChildren<ListEntry>(true)) {
			if (old.index == index && !entries.Contains(old)) entry = old;
		}
		
		if (!entry) entry = Instantiate(entryPrefab) as ListEntry;
		entry.gameObject.SetActive(true);
		entry.transform.parent = transform;
		entry.transform.localScale = Vector3.one;
		entry.transform.localPosition = new Vector3(0.0f, -(FUDGE - 0.308f) - ENTRY_HEIGHT * index, -1.764f);
		entry.index = index;
		entry.text = text;
		entry.label.text = text.ToUpper();
		entry.list = this;
		entries.Add(entry);
		
		if (index < entryIDs.Count) entryIDs[index] = -1;
		else entryIDs.Add(-1);
		
		if (rowActions.Count == 0) entryClicked += runRowAction;
		rowActions[index] = action;
		
		recalcBounds();
		return index;
	}
	
	private void runRowAction(int id) {
		if (rowActions.ContainsKey(selectedIndex)) rowActions[selectedIndex]();
	}
	
	/// <summary>
	/// Fits the background to the number of entries and hides rows no longer listed.
	/// </summary>
	public void recalcBounds() {
		foreach (ListEntry old in GetComponentsInChildren<ListEntry>(true)) {
			if (!entries.Contains(old)) old.gameObject.SetActive(false);
		}
		middle.dimensions = new Vector2(middle.dimensions.x, ENTRY_HEIGHT * entries.Count - FUDGE);
		bottom.transform.localPosition = new Vector3(bottom.transform.localPosition.x, -ENTRY_HEIGHT * entries.Count + FUDGE, bottom.transform.localPosition.z);
	}
	
	public void setRight(int index, string text) {
		entries[index].label.text = entries[index].text.ToUpper() + " " + text;
	}
	
	public void showListItem(int index) {
		entries[index].gameObject.SetActive(true);
	}
	
	public bool indexIsLocked(int index) {
		return entries[index].Locked;
	}
	
	public void unlockListItem(int index) {
		entries[index].LockEntry(true);
	}
}
