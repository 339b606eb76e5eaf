using UnityEngine;
using System;

/// <summary>
/// Moves its object to f1 (or by f1, with moveRelative) in a straight line over duration seconds,
/// from startMove until done or isActive is cleared. Built with new, it adds a mover to obj that
/// calls step with each frame's seconds instead, and the step does the moving.
/// </summary>
public class MoveOverTime : MonoBehaviour {
	public float duration = 1f;
	public bool moveRelative = false;
	public Vector3 f1;
	public bool isActive = false;

	private Vector3 from, to;
	private float elapsed;
	private Action<float> step;
	private Action finished;
	private MoveOverTime runner;

	public MoveOverTime(){
	}

	public MoveOverTime(Vector3 target, float duration, GameObject obj, Action<float> step){
		runner = obj.AddComponent<MoveOverTime>();
		runner.f1 = target;
		runner.duration = duration;
		runner.step = step;
		runner.startMove();
	}

	public void startMove(){
		from = transform.position;
		to = moveRelative ? from + f1 : f1;
		elapsed = 0;
		isActive = true;
	}

	// Calls a when the move ends.
	public void callWhenFinished(Action a){
		if(runner != null)
			runner.callWhenFinished(a);
		else
			finished += a;
	}

	void Update(){
		if(!isActive)
			return;
		float dt = Mathf.Min(Time.deltaTime, duration - elapsed);
		elapsed += dt;
		if(step != null)
			step(dt);
		else
			transform.position = duration > 0 ? Vector3.Lerp(from, to, elapsed / duration) : to;

		if(elapsed >= duration){
			isActive = false;
			if(finished != null)
				finished();
		}
	}
}
