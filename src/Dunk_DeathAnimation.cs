/*
 * Plays the target's death: play stops the target's tweens, freezes the bubbles' movers, removes
 * its toggle helper and starts three coroutines. animate spends about 0.45 seconds disabling
 * droplets and destroying movers on the target's children, playBubbles starts each bubble's
 * animation 0.05 seconds apart, and playRipples plays four ripple clips on the ripple and on a
 * copy of it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Dunk_DeathAnimation : MonoBehaviour 
{
	public tk2dSprite ripple;
	public GameObject bomax;
	public BezierHelper bezierHelper;
	public List<tk2dSprite> bubbles;
	
	private tk2dSprite ripple2;
	/// <summary>
	/// One random rise per bubble, 20 to 60 units, drawn in Start.
	/// </summary>
	private List<float> bubbleVelocities;

	void Start()
	{
		bubbleVelocities = new List<float>();

		for (int i = 0; i < bubbles.Count; i++)
		{
			bubbleVelocities.Add(Random.Range(20.0f, 60.0f));
		}
	}

	void Update()
	{

	}

	public void play()
	{
		iTween.Stop(bomax);
		
		List<ControlPoint> controlPoints = new List<ControlPoint>();
		
		controlPoints.Add(new ControlPoint(bomax.transform.position, new Vector2(-90f, 0.01f), new Vector2(90f, 0.01f), DeviceUtil.Width));
		controlPoints.Add(new ControlPoint(bomax.transform.position + new Vector3(0, 400, 0), new Vector2(-30f, 0.05f), new Vector2(30f, 0.05f), DeviceUtil.Width));
		controlPoints.Add(new ControlPoint(bomax.transform.position + new Vector3(0, 600, 0), new Vector2(-0.01f, -60f), new Vector2(0.01f, 60f), DeviceUtil.Width));
		controlPoints.Add(new ControlPoint(bomax.transform.position + new Vector3(10, 200, 0), new Vector2(-120, -20), new Vector2(120, 20), DeviceUtil.Width));
		
		StartCoroutine(animate());
		
		for (int i = 0; i < bubbles.Count; i++)
		{
			bubbles[i].GetComponent<MoveOverTime>().isActive = false;
		}
		
		Destroy(bomax.GetComponent<TweenToggleHelper>());
		
		StartCoroutine(playBubbles());
		StartCoroutine(playRipples());
	}
	
	IEnumerator animate()
	{
		for (int i = 0; i < 10; i++)
		{
			yield return new WaitForSeconds(0.02f + i * 0.0055f);
			
			// Searched again on each of the ten passes so children that appear later are stilled
			// too; the true argument includes inactive ones.
			Component[] children = bomax.GetComponentsInChildren(typeof(Transform), true);
			
			for (int j = 0; j < children.Length; j++)
			{
				Whack_Droplet droplet = (Whack_Droplet) children[j].gameObject.GetComponent(typeof(Whack_Droplet));
				MoveOverTime mover = (MoveOverTime) children[j].GetComponent(typeof(MoveOverTime));		
				
				if (droplet != null)
				{
					droplet.enabled = false;
				}
				
				if (mover != null)
				{
					DestroyObject(mover);
				}
			}
		}
	}
	
	IEnumerator playBubbles()
	{
		int i = 0;
		
		foreach (tk2dSprite sprite in bubbles)
		{
			yield return new WaitForSeconds(0.05f);
			
			tk2dAnimatedSprite bubbleAnim = sprite.GetComponent<tk2dAnimatedSprite>();
			bubbleAnim.Play();
			
			// Copies the index so each completion delegate lifts its own bubble.
			int z = i;
			bubbleAnim.animationCompleteDelegate = delegate(tk2dAnimatedSprite s, int clipId) {
				// After its clip ends a bubble moves up by its velocity and 5 along z, each time
				// the delegate runs.
				bubbles[z].transform.position += new Vector3(0, bubbleVelocities[z], 5);
			};

			++i;
		}
	}
	
	IEnumerator playRipples()
	{
		ripple.gameObject.SetActive(true);
		// The copy sits 50 units above the original.
		ripple2 = Instantiate(ripple, ripple.transform.position + new Vector3(0, 50, 0), Quaternion.Euler(0, 0, 0)) as tk2dSprite;
		
		tk2dAnimatedSprite rippleAnim = ripple.GetComponent<tk2dAnimatedSprite>();
		tk2dAnimatedSprite ripple2Anim = ripple2.GetComponent<tk2dAnimatedSprite>();
		
		for (int i = 0; i < 4; i++)
		{
			rippleAnim.Play(i + "");
			// Each pass replaces both delegates: when the first ripple finishes it hides and the
			// copy shows, and the copy hides when its own clip ends.
			rippleAnim.animationCompleteDelegate = delegate(tk2dAnimatedSprite s, int clipId) { 
				ripple.gameObject.SetActive(false);
				ripple2.gameObject.SetActive(true);
			};
			
			ripple2Anim.Play(i + "");
			ripple2Anim.animationCompleteDelegate = delegate(tk2dAnimatedSprite s, int clipId) { 
				ripple2.gameObject.SetActive(false);
			};
			
			// Clips 0 to 3 start 0.3 seconds apart.
			yield return new WaitForSeconds(0.3f);
		}
	}
}
