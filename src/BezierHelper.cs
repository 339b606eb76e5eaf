/*
 * Holds two end points and two handles, which Monte_CupShuffler turns into curves; its gizmos draw
 * each handle line in translucent blue.
 */
using UnityEngine;

public class BezierHelper : MonoBehaviour {
	public Transform p1;
	public Transform t1;
	public Transform p2;
	public Transform t2;

	public void OnDrawGizmos(){
		Gizmos.color = new Color(0, 0, 1, 0.75f);
		Gizmos.DrawLine(p1.position, t1.position);
		Gizmos.DrawLine(t2.position, p2.position);
	}
}
