/*
 * Holds the one active clock face: load destroys the current face and instantiates prefab i
 * through the static instance set in Awake, so that Awake must have run before load is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClockLoader : MonoBehaviour 
{
	public List<Clock> prefabs;
	
	public Clock currentClock;
	
	public static ClockLoader inst = null;
	
	public static int DEFAULT_CLOCK_STYLE = 0;
	
	public static void load(int i)
	{
		inst._load(i);
	}
	
	private void _load(int i)
	{
		if (currentClock != null)
		{
			Destroy(currentClock.gameObject);
		}
		
		currentClock = (Clock) Instantiate(prefabs[i]);
	}
	
	void Awake()
	{
		inst = this;
	}
}
