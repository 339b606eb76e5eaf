/*
 * Adds the Whack clips; Awake points both the base inst and inst_whack at this object.
 */
using UnityEngine;

public class SoundManager_Whack : SoundManager {
	public static SoundManager_Whack inst_whack;
	
	public AudioClip sndHit, sndDestroyClock, sndCoffee, sndNextTime;
	public override void Awake(){
		base.Awake ();
		
		inst_whack = this;
	}
}
