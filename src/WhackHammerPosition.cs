using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A spot a hammer strikes: WhackHammer fires impact only when it lands on a listed position.
/// </summary>
public class WhackHammerPosition : MonoBehaviour {
	public static List<Vector3> posList = new List<Vector3>();
	private Vector3 pos;

	void Awake(){
		pos = transform.position;
		posList.Add(pos);
	}

	void OnDestroy(){
		posList.Remove(pos);
	}
}
