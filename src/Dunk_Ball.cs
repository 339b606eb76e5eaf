/*
 * A draggable ball for the dunk game. While the animator is idle, dragging moves it within limits
 * and grows its sprite; on release the throw velocity from ThrowHelper becomes the gravity value,
 * and throws outside the allowed range reset it. While the animator plays, each Update first waits
 * for the ball to pass above the target, then registers one hit and shows effects; after that it
 * moves the ball by the accumulated velocity and shrinks the sprite until it is tiny, when the
 * ball is at rest again, the time display drifts and reset readies the next throw.
 */
using UnityEngine;

public class Dunk_Ball : InputResponder 
{			
	public bool soapAtRest = true;
	
	public float gravity = 0.0f;
	
	public Dunk_Target target;
	private bool hasHit = false;

	public float lowerLimitY;
	public float upperLimitY;

	public tk2dSprite sprite;
	
	public Dunk_TimeDisplay timeDisplay;
	
	/// <summary>
	/// Set in Start: the scales are divided by BasicCamera.getAspect and the limits are offsets
	/// from the screen center.
	/// </summary>
	public static float DRAG_Y_LIMIT = 0;
	
	public static float SMALLEST_SCALE = 0;
	public static float BIGGEST_SCALE = 0;

	private static float SoapStartY;
	
	private ThrowHelper throwHelper;
	
	/// <summary>
	/// Counts drag frames; the sprite grows during the first 30 and the count is cleared on drop.
	/// </summary>
	public float scaleTimeCounter = 0;

	public float initialYVelocity = 0;
	public float initialYPosition = 0;
	public float initialTargetYPosition = 0;
	public float spriteScale = 1.0f;

	void Start()
	{
		BIGGEST_SCALE  = 2.2f / BasicCamera.getAspect();
		SMALLEST_SCALE = 1.5f / BasicCamera.getAspect();
		
		DRAG_Y_LIMIT = BasicCamera.screenCenter.y - 3.4f;
		SoapStartY = BasicCamera.screenCenter.y - 1.1f;

		updateSpriteSize();
		transform.position = new Vector3(BasicCamera.screenCenter.x, SoapStartY, transform.position.z);
		
		target = GameObject.Find("Target").GetComponent<Dunk_Target>();
		timeDisplay = GameObject.Find("TimeDisplay").GetComponent<Dunk_TimeDisplay>();
		
		lowerLimitY = SoapStartY;
		upperLimitY = transform.position.y;
		
		InputManager.inst.addRollover(this);
	}
	
	void Update()
	{
		if (animator.playing)
		{
			if (!hasHit)
			{
				target.updateScoreZone();
					
				// Passing above the target counts as a hit, once per throw because of hasHit.
				if (transform.position.y > target.transform.position.y)
				{
					hasHit = true;
					
					target.timeDisplay.registerHit(transform.position);
					
					target.showEffects();
				}
			}
			else
			{
				target.updateScoreZone();
				
				// gravity, set from the throw at drop, accumulates into a velocity that offsets
				// the position from initialYPosition.
				initialYVelocity += gravity * Time.deltaTime;
				transform.position = new Vector3(transform.position.x, initialYPosition + initialYVelocity, transform.position.z);

				// Shrinks the sprite by 10% a frame; from scale 1 it falls below 0.01 after 44
				// frames.
				transform.FindChild("Sprite").transform.localScale = transform.FindChild("Sprite").transform.localScale * (0.9f);
		
				if (transform.FindChild("Sprite").transform.localScale.x < 0.01f)
				{
					// Only a ball at rest can be picked up again.
					soapAtRest = true;
					
					target.timeDisplay.drift(timeDisplay.totalScore, initialTargetYPosition);
					reset();
				}
			}

			return;
		}

		checkTouchAndDrag();
	}
	
	public void reset()
	{
		animator.State = Dunk_AnimationManager.WHACK_0_DUNK;
		
		initialYPosition = SoapStartY;
		initialYVelocity = 0;
		initialTargetYPosition = timeDisplay.transform.position.y;
		spriteScale = 1.0f;
		
		hasHit = false;
		
		target.reset();
	}
	
	public void hitWall()
	{
		animator.State = Dunk_AnimationManager.WHACK_2_DUNK;
		SoundManager.inst.playEffect(4);
	}
	
	public void taunt()
	{
		animator.State = Dunk_AnimationManager.WHACK_3_DUNK;
		SoundManager.inst.playEffect(5);
	}
	
	public override void onClick(KeyCode k)
	{
		if (soapAtRest)
		{
			soapAtRest = false;
			drawOutline = false;
			// The callback is registered at the sprite's lower-left corner, which becomes holdPos
			// for onDrag.
			InputManager.inst.addCallback(this, holdPos = new Vector3(transform.position.x - transform.FindChild("Sprite").localScale.x / 2.0f, 
											transform.position.y - transform.FindChild("Sprite").localScale.y / 2.0f, transform.position.z - 100));
		}
	}

	public override void onPickup(Vector3 mousePos)
	{
		animator.State = Dunk_AnimationManager.WHACK_1_DUNK;
		
		throwHelper = new ThrowHelper();
	}
	
	public override void onDrag(Vector3 mousePos)
	{
		// Vertical distance from holdPos, clamped to 0 up to the drag range plus one.
		float mouseY = Mathf.Clamp(mousePos.y - holdPos.y, 0, lowerLimitY - DRAG_Y_LIMIT + 1);
		
		scaleTimeCounter++;
		
		// The sprite grows 0.015 per frame for frames 1-10, 0.010 for 11-20 and 0.005 for 21-30,
		// then stays: 0.3 in all, so spriteScale tops out at 1.3 after a reset.
		if (scaleTimeCounter > 0 && scaleTimeCounter < 11)
		{
			spriteScale += 0.015f;
		}
		else if (scaleTimeCounter > 10 && scaleTimeCounter < 21)
		{
			spriteScale += 0.010f;
		}
		else if (scaleTimeCounter > 20 && scaleTimeCounter < 31)
		{
			spriteScale += 0.005f;
		}
		
		transform.FindChild("Sprite").localScale = new Vector3(sprite.scale.x * spriteScale,sprite.scale.y * spriteScale, sprite.scale.z * spriteScale);
		
		// Outside the range the anchor moves to the pointer instead of the ball.
		if (mouseY < 0 || mouseY >= DRAG_Y_LIMIT)
		{
			holdPos = mousePos;
		}
		else
		{
			transform.position = new Vector3(transform.position.x, Mathf.Min(lowerLimitY, lowerLimitY + mouseY), transform.position.z);
		}
		
		throwHelper.addSample(mousePos.y);
	}
	
	public override void onDrop(Vector3 mousePos)
	{
		scaleTimeCounter = 0;
		
		// The throw velocity is scaled by pixels per world unit (screen height over twice the
		// orthographic size) and negated.
		gravity = -throwHelper.getThrowVelocity() * Screen.height / (2 * Camera.main.orthographicSize);
		
		// Throws outside MIN_THROW to MAX_THROW are discarded and the ball resets without a sound.
		if (gravity < Dunk_AnimationManager.MIN_THROW || gravity > Dunk_AnimationManager.MAX_THROW)
		{
			reset();
			return;
		}
		
		animator.State = Dunk_AnimationManager.WHACK_0_DUNK;
		
		SoundManager.inst.playEffect(3);
		throwHelper.clearSamples();
	}
	
	public void updateSpriteSize()
	{
		// Ignores spriteScale; drags scale relative to sprite.scale instead.
		transform.FindChild("Sprite").localScale = new Vector3(1, 1, 1) * BIGGEST_SCALE;
	}
}
