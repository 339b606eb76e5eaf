/*
 * Draws time and date with digit sprites looked up by name, a prefix followed by a digit or
 * letter. updateClock inverts the colon on each call, shows only the current weekday sprite, and
 * sets month, date and time digits through setTimeDisplaySprites. setAlarmActive shows or hides
 * the alarm indicator.
 */
using UnityEngine;
using System.Collections.Generic;

public class DigitalClock : Clock 
{
	public tk2dSprite h1;
	public tk2dSprite h2;
	public tk2dSprite m1;
	public tk2dSprite m2;
	public tk2dSprite am;
	public tk2dSprite pm;
	public tk2dSprite colon;
	
	public tk2dSprite monthSprite;
	public tk2dSprite date1;
	public tk2dSprite date2;
	public tk2dSprite yearSprite;
	
	public List<tk2dSprite> days;
	
	public tk2dSprite alarmIndicator;
	
	public override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Splits h and m into tens and units and picks each sprite by prefix plus digit; for h under
	/// 10 the tens slot shows a faint 0, or the W sprite at full color when greyZero is set. E.g. h
	/// 7, m 5 with prefix "_" gives "_0" faded, "_7", "_0", "_5"; h 12 gives "_1" and "_2".
	/// </summary>
	public static void setTimeDisplaySprites(int h, int m, bool isAm, tk2dSprite _h1, tk2dSprite _h2, tk2dSprite _m1, tk2dSprite _m2, tk2dSprite _mer, string prefix, bool greyZero)
	{
		if (h >= 10)
		{
			_h1.spriteId = _h1.GetSpriteIdByName(prefix + (h / 10));
			_h1.color = Color.white;
			h %= 10;
		}
		else
		{
			_h1.spriteId = _h1.GetSpriteIdByName(prefix + "0");
			_h1.color = new Color(1.0f, 1.0f, 1.0f, 0.05f); // have the 1 fade away so we see the 0
			
			if (greyZero)
			{
				_h1.spriteId = _h1.GetSpriteIdByName(prefix + "W");
				_h1.color = Color.white;
			}
		}
		
		_h2.spriteId = _h2.GetSpriteIdByName(prefix + h);
		if (m >= 10)
		{
			_m1.spriteId = _m1.GetSpriteIdByName(prefix + (m / 10));
			_m2.spriteId = _m2.GetSpriteIdByName(prefix + (m % 10));
		}
		else
		{
			_m1.spriteId = _m1.GetSpriteIdByName(prefix + 0);
			_m2.spriteId = _m2.GetSpriteIdByName(prefix + m);
		}

		_mer.spriteId = _mer.GetSpriteIdByName(isAm ? "AM" : "PM");
	}

	public override void updateClock ()
	{
		// Inverted on every call, and updateClock runs each frame from Clock.Update.
		colon.renderer.enabled = !colon.renderer.enabled;
		
		for (int i = 0; i < days.Count; i++)
		{
			// Only the sprite whose index equals dayOfWeek is shown.
			if (i == dayOfWeek)
				days[i].renderer.enabled = true;
			else
				days[i].renderer.enabled = false;
		}

		// month is zero-based, so the sprite name runs 1 to 12.
		monthSprite.spriteId = monthSprite.GetSpriteIdByName("" + (month + 1));
		setTimeDisplaySprites(dayOfMonth, 0, false, date1, date2, m1, m2, pm, "_", true);

		setTimeDisplaySprites(hour, minute, isAm, h1, h2, m1, m2, (isAm ? am : pm), "_", false);
		am.renderer.enabled = isAm;
		pm.renderer.enabled = !isAm;
	}
	
	private int lastm = 0;
	public override void setAlarmActive(bool active)
	{
		alarmIndicator.renderer.enabled = active;
	}
}
