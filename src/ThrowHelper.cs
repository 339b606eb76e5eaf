using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// How fast a dragged value moved when let go: units per second of the sampled value over the
/// last WINDOW seconds of samples, positive when the samples grow. A drag whose last sample is
/// older than WINDOW has stopped, and gives 0.
/// </summary>
public class ThrowHelper {
	public static float WINDOW = .15f;

	private List<float> values = new List<float>();
	private List<float> times = new List<float>();

	public void addSample(float value){
		values.Add(value);
		times.Add(Time.time);
	}

	public float getThrowVelocity(){
		int n = values.Count;
		if(n < 2 || Time.time - times[n - 1] > WINDOW)
			return 0;
		int i = n - 2;
		while(i > 0 && times[n - 1] - times[i - 1] <= WINDOW)
			i--;
		float dt = times[n - 1] - times[i];
		return dt > 0 ? (values[n - 1] - values[i]) / dt : 0;
	}

	public void clearSamples(){
		values.Clear();
		times.Clear();
	}

	// Forgets samples older than the given number of frames.
	public void resolve(int frames){
		float oldest = Time.time - frames * Time.deltaTime;
		while(times.Count > 0 && times[0] < oldest){
			times.RemoveAt(0);
			values.RemoveAt(0);
		}
	}
}
