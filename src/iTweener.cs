using UnityEngine;

public class iTweener {
	/// <summary>
	/// Tweens the object to the local position unless it is already there.
	/// </summary>
	public static void MoveToLocalIfNot(GameObject obj, Vector3 localPosition, float time, iTween.EaseType ease) {
		if (obj.transform.localPosition == localPosition) return;
		
		iTween.MoveTo(obj, iTween.Hash("position", localPosition, "islocal", true, "time", time, "easetype", ease));
	}
}
