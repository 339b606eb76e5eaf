using UnityEngine;

/// <summary>
/// Minigame ids. Whack, Dunk and Monte are the rows 0..2 of the minigames page (MinigameID).
/// </summary>
public class Minigame {
	public const int MINIGAME_WHACK = 0;
	public const int MINIGAME_DUNK = 1;
	public const int MINIGAME_MONTE = 2;
	public const int MINIGAME_SIMON = 3;
	public const int MINIGAME_ANTONIO = 4;

	// Misses from which a game helps the player (damage shown, clock revealed).
	public const int ERROR_THRESHOLD = 3;
}
