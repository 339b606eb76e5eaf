using UnityEngine;

/// <summary>
/// Speed of the Monte cups: the share of a path covered per second (doubled past a quarter), so a
/// swap takes 0.625 / incrementRate s: 0.8 s, inside the 0.9 s between swaps.
/// </summary>
public class MonteCodeSM {
	public static float incrementRate = .625f / .8f;
}
