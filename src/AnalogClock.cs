/*
 * Turns the hour, minute and second hands from the time fields Clock fills each frame, with a
 * shadow per hand that copies its rotation under a fixed tilt.
 */
using UnityEngine;

public class AnalogClock : Clock 
{
	public GameObject hourHand;
	public GameObject minuteHand;
	public GameObject secondHand;
	
	public GameObject hourShadow;
	public GameObject minuteShadow;
	public GameObject secondShadow;
	
	public override void updateClock()
	{
		// 30 degrees per hour plus half a degree per minute, subtracted from 360 so the hand turns
		// clockwise; 3:30 gives 105, a z rotation of 255.
		hourHand.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 360.0f - ((hour * 30) + (minute * 30.0f / 60.0f)));
		minuteHand.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 360.0f - ((minute * 6) + (second * 6.0f / 60.0f)));
		secondHand.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 360.0f - (second * 6));
		
		// Each shadow is its hand's rotation premultiplied by the same constant tilt.
		hourShadow.transform.localRotation = Quaternion.Euler(0.65772f, 358.81f, 1.189689f) * hourHand.transform.localRotation;
		minuteShadow.transform.localRotation = Quaternion.Euler(0.65772f, 358.81f, 1.189689f) * minuteHand.transform.localRotation;
		secondShadow.transform.localRotation = Quaternion.Euler(0.65772f, 358.81f, 1.189689f) * secondHand.transform.localRotation;
	}
	
	// do this in late update, just to assure all the caught seconds have been updated
	public void LateUpdate()
	{
		// Repeats the second-hand pose after every Update has run, 6 degrees per second.
		secondHand.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 360.0f - (second * 6));
		secondShadow.transform.localRotation = Quaternion.Euler(0.65772f, 358.81f, 1.189689f) * secondHand.transform.localRotation;
	}
}
