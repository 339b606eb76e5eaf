/*
 * Adds the Dunk clips; Awake points both the base inst and inst_dunk at this object.
 */
using UnityEngine;

public class SoundManager_Dunk : SoundManager {
	public static SoundManager_Dunk inst_dunk;

	public AudioClip sndHit, sndSplash, sndNextTime;
	public override void Awake(){
		base.Awake ();

		inst_dunk = this;
	}
}
