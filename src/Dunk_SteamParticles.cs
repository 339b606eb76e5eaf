/*
 * Animates a ring of steam sprites: only the current one falls each frame, and once it passes y
 * 0.5 the next sprite is respawned at the top. The same Update raises the shared Dunk_Steam cover,
 * while clear lowers it and parks the sprites. The clearing flag keeps the two from acting at
 * once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drips steam sprites one at a time and thickens the screen cover. Ten seconds after the cover
/// last became full (or after start) the cover is cleared.
/// </summary>
public class Dunk_SteamParticles : MonoBehaviour {
	public System.Collections.Generic.List<tk2dSprite> sprites;
	private int index = 0;
	public Dunk_Steam screenCover;

	private bool clearing = false;

	// Use this for initialization
	void Start () {
		// Started by name so Update can stop and restart it with StopCoroutine(string), which only
		// finds coroutines started by name.
		StartCoroutine("clearTimer");
	}

	private IEnumerator clearTimer(){
		yield return new WaitForSeconds(10);
		StartCoroutine(clear());
	}
	/// <summary>
	/// Lowers the cover at 0.75 per second (0.92 to 0 in about 1.23 s) while clearing blocks
	/// Update's resets and raising, then puts every sprite at y 2.
	/// </summary>
	private IEnumerator clear(){
		clearing = true;

		while(screenCover.opacity > Dunk_Steam.MIN_OPACITY){
			screenCover.opacity = Mathf.MoveTowards(screenCover.opacity, Dunk_Steam.MIN_OPACITY, .75f * Time.deltaTime);
			screenCover.setOpacity(screenCover.opacity);
			
			yield return null;
		}

		screenCover.opacity = Dunk_Steam.MIN_OPACITY;
		screenCover.setOpacity(screenCover.opacity);

		foreach(var sprite in sprites){
			sprite.transform.position = new Vector3(sprite.transform.position.x, 2, sprite.transform.position.z);
		}

		clearing = false;
	}
	// Update is called once per frame
	void Update () {
		// The current sprite falls 32.5 units per second (0.5 × 65).
		tk2dSprite sprite = sprites[index];
		sprite.transform.position = new Vector3(
			sprite.transform.position.x,
			sprite.transform.position.y - .5f * (Time.deltaTime * 65),
			sprite.transform.position.z
		);

		// A current sprite that got below -4 is reset in place without advancing the index.
		if(sprite.transform.position.y < -4 && !clearing){
			StopCoroutine(clear());
			reset(sprite);
		}
		else if(sprites[index].transform.position.y < .5f && !clearing){
			// The index wraps, so with 4 sprites it goes 3 then 0; the new sprite is then set to y
			// 2 over reset's y 5, while the move started in reset keeps its target of y 0.5.
			index = (index + 1) % sprites.Count;
			reset(sprites[index]);
			sprites[index].transform.position = new Vector3(
				sprites[index].transform.position.x,
				2,
				sprites[index].transform.position.z
			);
		}

		// MoveTowards lands exactly on MAX_OPACITY, so the timer restart below runs on that one
		// frame and not again until the cover has been lowered and refilled.
		if(!clearing && screenCover.opacity < Dunk_Steam.MAX_OPACITY){
			screenCover.opacity = Mathf.MoveTowards(screenCover.opacity, Dunk_Steam.MAX_OPACITY, .75f*Time.deltaTime);
			screenCover.setOpacity(screenCover.opacity);

			if(Mathf.Approximately(screenCover.opacity, Dunk_Steam.MAX_OPACITY)){
				StopCoroutine("clearTimer");
				StartCoroutine("clearTimer");
			}
		}
	}

	/// <summary>
	/// Respawns a sprite at a random x in -3.5..3.5, y 5, z 8.1 and sends it to y 0.5 over 0.75 s;
	/// each call adds another MoveOverTime component.
	/// </summary>
	private void reset(tk2dSprite sprite){
		sprite.transform.position = new Vector3(Random.Range (-3.5f, 3.5f), 5f, 8.1f);

		MoveOverTime move = sprite.gameObject.AddComponent<MoveOverTime>();
		move.moveRelative = false;
		move.duration = .75f;
		
		Vector3 pos = sprite.transform.position;
		pos.y = 0.5f;
		
		move.f1 = pos;
		
		move.startMove();
	}
}
