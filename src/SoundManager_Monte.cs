/*
 * Adds the Monte clips; Awake points both the base inst and inst_monte at this object.
 */
using UnityEngine;

public class SoundManager_Monte : SoundManager {
	public static SoundManager_Monte inst_monte;
	
	public AudioClip sndHit, sndDestroyClock, sndSwish, sndBuzzer, sndNextTime;
	public override void Awake(){
		base.Awake ();
		
		inst_monte = this;
	}
}
