/*
 * Tracks hits and misses for the dunk round in statics reset by Awake. Each impact spawns smoke at
 * the target and moves it to the next position; once the hit count reaches the number of
 * positions, finale moves the target to the death position and plays the death animation, and
 * later impacts are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dunk_Controller : MinigameController 
{
	public static int damageHitPoints;
	public static int playerErrorCount;

	public Dunk_Target target;
	public Dunk_DeathAnimation deathAnimation;
	public GameObject smokePrefab;
	public List<Transform> targetPositions;
	public Transform finaleDeathPosition;
	public bool doingFinale = false;

	public static Dunk_Controller inst_dunk = null;

	public override void Awake()
	{
		base.Awake();

		inst_dunk = this;

		damageHitPoints = 0;
		playerErrorCount = 0;
		doingFinale = false;
	}

	public static void impact()
	{
		if (inst_dunk == null || inst_dunk.doingFinale)
			return;

		damageHitPoints++;

		Instantiate(inst_dunk.smokePrefab, inst_dunk.target.transform.position, Quaternion.identity);

		// With 3 positions, hits 1 and 2 move the target to positions 1 and 2, and hit 3 starts
		// the finale.
		if (damageHitPoints >= inst_dunk.targetPositions.Count)
			inst_dunk.finale();
		else
			inst_dunk.moveTarget();
	}

	public static void missedTarget()
	{
		playerErrorCount++;
	}

	public void moveTarget()
	{
		if (targetPositions.Count == 0)
			return;

		// The modulo keeps the index in range; the target keeps its own z.
		Vector3 p = targetPositions[damageHitPoints % targetPositions.Count].position;
		target.transform.position = new Vector3(p.x, p.y, target.transform.position.z);
	}

	public void finale()
	{
		doingFinale = true;

		target.transform.position = new Vector3(finaleDeathPosition.position.x, finaleDeathPosition.position.y, target.transform.position.z);
		deathAnimation.play();
	}
}
