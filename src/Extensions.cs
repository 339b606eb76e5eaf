using UnityEngine;

public static class Extensions {
	/// <summary>
	/// Puts the object and all its children on the named layer.
	/// </summary>
	public static void SetRecursively(this GameObject obj, string layerName) {
		int layer = LayerMask.NameToLayer(layerName);
		foreach (Transform t in obj.GetComponentsInChildren<Transform>(true)) {
			t.gameObject.layer = layer;
		}
	}
	
	public static Vector3 setZ(this Vector3 v, float z) {
		return new Vector3(v.x, v.y, z);
	}
	
	public static Vector3 setY(this Vector3 v, float y) {
		return new Vector3(v.x, y, v.z);
	}
	
	public static void hide(this Transform t) {
		t.gameObject.SetActive(false);
	}
}
