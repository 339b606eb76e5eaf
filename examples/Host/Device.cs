// The device's part: touches at an object, and what the screen would show.
using System;
using System.Text;
using UnityEngine;

public static class Device
{
	// An object by name or a/b/c path; a last part that names no child may be the text shown on a
	// row or button under the rest of the path (e.g. .../Options/NAME).
	public static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		int slash = path.LastIndexOf('/');
		if (go != null || slash < 0) return go;
		GameObject parent = Find(path.Substring(0, slash));
		if (parent == null) return null;
		foreach (tk2dTextMesh text in parent.GetComponentsInChildren<tk2dTextMesh>())
			if (text.text == path.Substring(slash + 1))
				for (Transform t = text.transform; t != parent.transform; t = t.parent)
					if (t.GetComponent<Collider>() != null) return t.gameObject;
		return null;
	}

	// Where the object is touched: its collider's centre, else its position.
	static Vector3 ScreenPoint(GameObject go)
	{
		Collider c = go.GetComponent<Collider>();
		return Camera.main.WorldToScreenPoint(c != null ? c.bounds.center : go.transform.position);
	}

	public static void Tap(GameObject go)
	{
		if (go == null) return;
		Input.mousePosition = ScreenPoint(go);
		Input.SetMouseButton(true);
		Player.Step();
		Input.SetMouseButton(false);
		Player.Run(0.1f);
	}

	// Touches the object, moves the touch by dx, dy world units over a few frames, lets go.
	public static void Drag(GameObject go, float dx, float dy)
	{
		if (go == null) return;
		Vector3 start = Camera.main.ScreenToWorldPoint(ScreenPoint(go));
		Input.mousePosition = Camera.main.WorldToScreenPoint(start);
		Input.SetMouseButton(true);
		Player.Step();
		for (int i = 1; i <= 5; i++)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(start + new Vector3(dx, dy, 0) * (i / 5f));
			Player.Step();
		}
		Input.SetMouseButton(false);
		Player.Run(0.1f);
	}

	// What the renderer would draw under root (or everywhere): visible text and sprites of active
	// objects not on a hidden layer, then the sounds playing.
	public static string Show(GameObject root)
	{
		StringBuilder s = new StringBuilder();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (t.parent == null && (root == null || t == root.transform.root))
				Walk(root == null ? t : root.transform, s);
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
			if (a.isPlaying && a.clip != null)
				s.AppendLine("sound " + a.clip.name + " at volume " + a.volume.ToString("0.##"));
		return s.ToString();
	}

	static void Walk(Transform t, StringBuilder s)
	{
		GameObject go = t.gameObject;
		Transform eye = Camera.main.transform;
		if (!go.activeInHierarchy || LayerMask.LayerToName(go.layer).EndsWith("Hidden") || t.position.z > eye.position.z + Camera.main.farClipPlane) return;
		Renderer r = go.GetComponent<Renderer>();
		if (r == null || r.enabled)
		{
			tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			if (text != null && text.text != "" && text.color.a > 0.1f)
				s.AppendLine(Path(t) + ": \"" + text.text + "\"" + (text.color.a < 1 ? " (faint)" : ""));
			else if (sprite != null && sprite.enabled && sprite.spriteName != "" && sprite.color.a > 0.1f)
				s.AppendLine(Path(t) + ": " + sprite.spriteName + (t.localEulerAngles.z != 0 ? " turned " + Math.Round(t.localEulerAngles.z) : ""));
		}
		foreach (Transform child in t)
			Walk(child, s);
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
