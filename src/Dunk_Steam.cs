/*
 * Drives a full-screen steam sprite whose opacity fades up to MAX_OPACITY on show and down to
 * MIN_OPACITY on hide. Each call also slides one bubble sprite sideways and animates its shader
 * _Phase. The public opacity field is shared with Dunk_SteamParticles, which raises and lowers it
 * too. Whoever changes it then calls setOpacity so the sprite matches.
 */
using UnityEngine;
using System.Collections;

public partial class Dunk_Steam : InputResponder {
	public tk2dSprite sprite;
	public static float MIN_OPACITY = 0f;
	public static float MAX_OPACITY = .92f;

	public System.Collections.Generic.List<tk2dSprite> bubbles;

	public float opacity = 0f;
	
	private float distanceRequired = 0;

	public void Start(){
		setOpacity(opacity);
	}

	public override void onDrag(Vector3 mousePos){
	}
	
	public void show(){
		StartCoroutine(fade (MAX_OPACITY, true));
	} 
	
	public void hide(){
		StartCoroutine(fade(MIN_OPACITY, false));
	}
	
	/// <summary>
	/// Opacity and _Phase both move 1.5 per second, so on show the phase needs about 0.67 s (1 to
	/// 0) and opacity about 0.61 s (0 to 0.92); the loop ends only once both have arrived.
	/// </summary>
	private IEnumerator fade(float target, bool moveBubbles){

		tk2dSprite _sprite = null;

		if(moveBubbles){
			// show brings the last bubble to the front and hide sends the front one to the back,
			// so a hide after a show moves out the same bubble that came in; an empty list throws
			// here.
			_sprite = bubbles[bubbles.Count-1];
			bubbles.Remove(_sprite);
			bubbles.Insert(0, _sprite);
			_sprite.gameObject.SetActive (true);
		} else {
			_sprite = bubbles[0];
			bubbles.Remove (_sprite);
			bubbles.Add (_sprite);
		}
		
		// A fresh MoveOverTime is added for each fade and destroyed when it finishes; the bubble
		// is sent to an absolute spot 5 units right on show and 10 on hide.
		MoveOverTime move = _sprite.gameObject.AddComponent<MoveOverTime>();
		move.duration = .5f;

		move.moveRelative = false;
		move.f1 = _sprite.transform.position;

		if(moveBubbles){
			move.f1.x = _sprite.transform.position.x + 5f;
		}
		else
        	move.f1.x = _sprite.transform.position.x + 10f;

		move.startMove();

		float op = moveBubbles? 1 : 0;
		if(moveBubbles){
			// A shown bubble starts fully phased (1) with cutoff 0 and runs to 0; a hidden one
			// runs from 0 to 1 and is deactivated at the end.
			_sprite.renderer.material.SetFloat("_Phase", op);
			_sprite.renderer.material.SetFloat("_Cutoff", 0f);
		}
			
		while(true){
			opacity = Mathf.MoveTowards (opacity, target, 1.5f*(Time.deltaTime * 1f));

			setOpacity(opacity);
			op = Mathf.MoveTowards (op, moveBubbles? 0 : 1, 1.5f*(Time.deltaTime * 1f));
			_sprite.renderer.material.SetFloat("_Phase", op);
			
			if(Mathf.Approximately(opacity, target) && Mathf.Approximately(op, moveBubbles? 0 :1)){
				if(!moveBubbles){
					_sprite.gameObject.SetActive(false);
				}
				Destroy(move);
				break;
			}
			
			yield return null;
		}
	}
}
