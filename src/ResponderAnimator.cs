using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The look of a responder by state (a button's icon, a thrown ball's phase). Setting State plays
/// the clip named by the number ("0", "1", ...) on the responder's animated sprite, if it has one,
/// and runs the motion a component gave for that state. playing: the motion or the clip still runs.
/// </summary>
public class ResponderAnimator {
	public InputResponder owner;
	// Gives the motion of a state (a coroutine run on the owner); null or an empty one for none.
	public Func<int, IEnumerator> motion;

	private int state = 0;
	private int run = 0;
	private bool moving = false;

	public ResponderAnimator(InputResponder owner){
		this.owner = owner;
	}

	public int State {
		get { return state; }
		set {
			state = value;
			tk2dAnimatedSprite anim = owner.GetComponent<tk2dAnimatedSprite>();
			if(anim != null)
				anim.Play(value + "");

			// A new state ends the motion of the one before.
			run++;
			moving = false;
			if(motion != null){
				IEnumerator m = motion(value);
				if(m != null){
					moving = true;
					owner.StartCoroutine(play(m, run));
				}
			}
		}
	}

	public bool playing {
		get {
			tk2dAnimatedSprite anim = owner.GetComponent<tk2dAnimatedSprite>();
			return moving || (anim != null && anim.Playing);
		}
	}

	private IEnumerator play(IEnumerator m, int id){
		while(id == run && m.MoveNext())
			yield return m.Current;
		if(id == run)
			moving = false;
	}
}
