// Small helpers the scene builders use to make objects, sprites, texts and buttons.
using System.Collections.Generic;
using UnityEngine;

public static class Make
{
	/// <summary>
	/// The object is parented first and positioned after, so x, y and z are local to the parent, or
	/// world coordinates when parent is null.
	/// </summary>
	public static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(string name, Transform parent, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	public static tk2dSprite Sprite(string name, Transform parent, string sprite, float x = 0, float y = 0, float z = 0)
	{
		tk2dSprite s = Add<tk2dSprite>(name, parent, x, y, z);
		s.SetSprite(sprite);
		return s;
	}

	public static tk2dTextMesh Text(string name, Transform parent, string text, float x = 0, float y = 0, float z = 0)
	{
		tk2dTextMesh t = Add<tk2dTextMesh>(name, parent, x, y, z);
		t.text = text;
		return t;
	}

	// A responder with a w by h collider, and its label.
	public static T Button<T>(string name, Transform parent, string label, float x, float y, float w = 1.5f, float h = 1f) where T : InputResponder
	{
		// Buttons always sit at local z -1, in front of their parent.
		T b = Add<T>(name, parent, x, y, -1);
		BoxCollider box = b.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, 0.2f);
		// A null label leaves a collider-only hit area with no Label child.
		if (label != null) Text("Label", b.transform, label);
		return b;
	}

	public static InputResponder Button(string name, Transform parent, string label, float x, float y, float w = 1.5f, float h = 1f)
	{
		return Button<InputResponder>(name, parent, label, x, y, w, h);
	}

	// A list whose entries are made from a prefab row, as MenuList.Awake builds them.
	public static MenuList List(string name, Transform parent, float y, string[] entries, int[] ids)
	{
		// The list sits at z -0.5. Its heading, middle and bottom go under a Helper child, and the
		// entries and ids are copied into new lists, so the caller's arrays are not shared.
		MenuList list = Add<MenuList>(name, parent, 0, y, -0.5f);
		Transform helper = Obj("Helper", list.transform).transform;
		list.lblHeading = Text("Heading", helper, "", 0, 0.8f);
		list.middle = Add<tk2dSlicedSprite>("Middle", helper);
		list.bottom = Add<tk2dSlicedSprite>("Bottom", helper);
		list.entryStrings = new List<string>(entries);
		list.entryIDs = new List<int>(ids);
		list.entries = new List<ListEntry>();
		list.entryPrefab = EntryPrefab();
		return list;
	}

	/// <summary>
	/// One prefab is cached for the whole run and shared by every list.
	/// </summary>
	static ListEntry entryPrefab;

	public static ListEntry EntryPrefab()
	{
		// Only the first call builds the prefab; every later call returns that same object.
		if (entryPrefab != null) return entryPrefab;
		GameObject go = Player.Prefab("ListEntry");
		entryPrefab = go.AddComponent<ListEntry>();
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(10, 1.3f, 0.2f);
		entryPrefab.label = Text("Label", go.transform, "");
		entryPrefab.divider = Sprite("Divider", go.transform, "divider", 0, -0.65f);
		// The shadow text starts as "9" with alpha 0. Device.Walk skips texts with alpha 0.1 or
		// less, so it is never listed as shown.
		Text("ListItem_Shadow", go.transform, "9").color = new Color(1, 1, 1, 0);
		return entryPrefab;
	}
}
