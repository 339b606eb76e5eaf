/*
 * A split-flap card that shows one string, used as the sprite name on its four item sprites.
 * setText stores a new value and calls flip; flip makes a copy of this card showing the old value,
 * and the copy's runFlipAnimation folds its top half down and then brings this card's bottom half
 * into place, after which the copy destroys itself. Flips within flipTime of the last one just
 * swap the sprites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlipDisplay : MonoBehaviour
{
	public FlipDisplay flipDisplayPrefab;
	public GameObject top;
	public GameObject bottom;
	public tk2dSprite topItem1;
	public tk2dSprite topItem2;
	public tk2dSprite bottomItem1;
	public tk2dSprite bottomItem2;
	
	/// <summary>
	/// Set when the copy's animation finishes.
	/// </summary>
	private bool done = false;
	
	/// <summary>
	/// The shortest time between two flip animations; a change sooner is shown without one.
	/// </summary>
	public float flipTime = 0.4f;
	
	/// <summary>
	/// text is the latest value asked for; shown is what the sprites display, null until the first
	/// show.
	/// </summary>
	private string text = null;
	private string shown = null;
	private float lastFlip = -1000.0f;
	private FlipDisplay flipping;
	
	/// <summary>
	/// Shows the value, flipping when it changes.
	/// </summary>
	public void setText(string s)
	{
		if (s == text)
			return;
		
		text = s;
		flip();
	}
	
	/// <summary>
	/// A copy of the face as it is shown flips away and uncovers this one with the latest value.
	/// </summary>
	public void flip()
	{
		// The first call (shown null) only shows; after that a copy is made at most once per
		// flipTime, so at 0.4 a second change within 0.4 seconds changes the face without
		// animating.
		if (shown != null && Time.time - lastFlip >= flipTime)
		{
			lastFlip = Time.time;
			// Uses the prefab if set, else clones this card; the copy starts out showing the old
			// value.
			flipping = Instantiate(flipDisplayPrefab != null ? flipDisplayPrefab : this, transform.position, transform.rotation) as FlipDisplay;
			flipping.transform.parent = transform.parent;
			flipping.show(shown);
			flipping.StartCoroutine(flipping.runFlipAnimation(this));
		}
		
		show(text);
	}
	
	private void show(string s)
	{
		shown = s;
		topItem1.SetSprite(s);
		topItem2.SetSprite(s);
		bottomItem1.SetSprite(s);
		bottomItem2.SetSprite(s);
	}
	
	/// <summary>
	/// Ends a running flip at once.
	/// </summary>
	public void fastFlip()
	{
		// Destroys only the latest copy; an earlier one still running is left alone.
		if (flipping != null)
			Destroy(flipping.gameObject);
	}
	
	public void Awake()
	{
        
	}
	
	public IEnumerator runFlipAnimation(FlipDisplay other)
	{
		// Turns the copy's top and bottom items edge-on and moves them out of place before the
		// halves reappear next frame.
		topItem1.renderer.enabled = true;
		topItem1.transform.rotation = Quaternion.Euler(0, -90, 0);
		bottomItem1.transform.rotation = Quaternion.Euler(0, -90, 0);
		topItem1.transform.position = top.transform.position + new Vector3(0, 0, -18.0f);
		bottomItem1.transform.position = bottom.transform.position + new Vector3(0, -18f, 0);
		
		top.gameObject.SetActive(false);
		bottom.gameObject.SetActive(false);
		
		yield return null;
		
		top.gameObject.SetActive(true);
		bottom.gameObject.SetActive(true);
		bottom.renderer.enabled = true;
		top.renderer.enabled = true;
		
		float duration = 0.25f;
		
		// For 0.25 seconds the top item turns about 522 degrees a second (360 times 1.45) around
		// x.
		while (duration > Mathf.Epsilon)
		{
			float s = Time.smoothDeltaTime;
			duration -= s;
			
			topItem1.transform.rotation *= Quaternion.Euler(360f * 1.45f * s, 0.0f, 0.0f);
			
			yield return null;
		}
		
		topItem1.renderer.enabled = false;
		bottom.gameObject.SetActive(false);
		
		top.renderer.enabled = false;
		bottom.gameObject.SetActive(false);
		// The second phase acts on the card that flipped: its bottom item starts at 90 degrees and
		// turns 612 degrees a second for 0.15 seconds, then is hidden and reset.
		other.bottom.renderer.enabled = true;
		other.bottomItem1.renderer.enabled = true;
		other.top.renderer.enabled = true;
		other.topItem1.renderer.enabled = true;
		other.topItem1.transform.rotation = Quaternion.Euler(90, 0, 0);
		other.bottomItem1.transform.rotation = Quaternion.Euler(90, 0, 0);
		
		duration = 0.15f;
		
		while (duration > Mathf.Epsilon)
		{
			float s = Time.smoothDeltaTime;
			duration -= s;
			
			other.bottomItem1.transform.rotation *= Quaternion.Euler(360f * 1.7f * s, 0.0f, 0.0f);
				
			yield return null;
		}
		
		other.bottomItem1.renderer.enabled = false;
		other.bottomItem1.transform.rotation = Quaternion.Euler(0, 0, 0);
		
		other.top.renderer.enabled = true;
		other.bottom.renderer.enabled = true;
		other.topItem1.renderer.enabled = true;
		
		done = true;
		
		// Waits a second before the copy removes itself.
		yield return new WaitForSeconds(1.0f);
		
		Destroy(this.gameObject);
	}
}
