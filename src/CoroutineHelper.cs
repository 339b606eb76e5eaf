using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Runs an action after a delay, on an object of its own that it makes when needed.
/// </summary>
public class CoroutineHelper : MonoBehaviour {
	private static CoroutineHelper runner;
	
	public static void delay(float seconds, Action action) {
		if (runner == null) runner = new GameObject("CoroutineHelper").AddComponent<CoroutineHelper>();
		runner.StartCoroutine(runAfter(seconds, action));
	}
	
	private static IEnumerator runAfter(float seconds, Action action) {
		yield return new WaitForSeconds(seconds);
		action();
	}
}
