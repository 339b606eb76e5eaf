using UnityEngine;

public class iTweener {
	/// <summary>
	/// Tweens the object to the local position unless it is already there.
	/// </summary>
	public static void MoveToLocalIfNot(GameObject obj, Vector3 localPosition, float time, Descriptor ease) {
		if (obj.transform.localPosition == localPosition) return;
		
		iTween.MoveTo(obj, iTween.Hash("position", localPosition, "islocal", true, "time", time, "easetype", iTween.EaseType.easeOutQuad));
	}
}
