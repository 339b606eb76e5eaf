using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the scrolled items in groups of slots: slot i of group g is a child "Sloti" of the child
/// "Groupg", spacing below the slot before it. Groups and slots are made when first asked for.
/// </summary>
public class ScrollContainer : MonoBehaviour {
	public float spacing = 1.5f;
	
	private Transform group(int g) {
		Transform t = transform.FindChild("Group" + g);
		if (t == null) {
			t = new GameObject("Group" + g).transform;
			t.parent = transform;
			t.localPosition = Vector3.zero;
		}
		return t;
	}
	
	public Transform getChildAtIndex(int g, int index) {
		Transform parent = group(g);
		while (parent.childCount <= index) {
			Transform slot = new GameObject("Slot" + parent.childCount).transform;
			slot.parent = parent;
			slot.localPosition = new Vector3(0.0f, -spacing * parent.childCount, 0.0f);
		}
		return parent.GetChild(index);
	}
	
	/// <summary>
	/// The items placed in the group's slots, in slot order.
	/// </summary>
	public List<Transform> Get(int g) {
		List<Transform> items = new List<Transform>();
		foreach (Transform slot in group(g)) {
			foreach (Transform item in slot) {
				items.Add(item);
			}
		}
		return items;
	}
}
