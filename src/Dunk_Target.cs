using UnityEngine;

public class Dunk_Target : Whack_Clock {
	public float radius;
	/// <summary>
	/// Places an inactive grave at the target's spot and copies the damage state shared by
	/// Dunk_Stranger.
	/// </summary>
	void Start(){
		GameObject obj = Instantiate (gravePrefab) as GameObject;
		obj.transform.position = transform.position;
		obj.SetActive (false);

		setDamageState (Dunk_Stranger.damageState);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Draws the hit radius as a half-transparent yellow sphere in the editor.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color =new Color(1f, 1f, 0, .5f);
		Gizmos.DrawSphere(transform.position, radius);
	}
}
