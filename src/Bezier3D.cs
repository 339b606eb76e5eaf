using UnityEngine;
using System.Collections.Generic;

public class Bezier3D {
	public static int SAMPLES = 20;

	/// <summary>
	/// The cubic Bezier from p1 to p2 with handles t1 and t2, as SAMPLES + 1 points evenly spaced in t.
	/// </summary>
	public static List<ControlPoint> pointList(Vector3 p1, Vector3 t1, Vector3 t2, Vector3 p2){
		List<ControlPoint> points = new List<ControlPoint>();
		for(int i = 0; i <= SAMPLES; i++){
			float t = (float)i / SAMPLES, u = 1 - t;
			Vector3 p = u*u*u * p1 + 3*u*u*t * t1 + 3*u*t*t * t2 + t*t*t * p2;
			points.Add(new ControlPoint(p, Vector2.zero, Vector2.zero, 0));
		}
		return points;
	}

	/// <summary>
	/// The point at t (0..1, clamped) along the points, joined by straight lines.
	/// </summary>
	public static Vector3 eval(List<ControlPoint> points, float t){
		float f = Mathf.Clamp01(t) * (points.Count - 1);
		int i = Mathf.Min((int)f, points.Count - 2);
		if(i < 0)
			return points[0].position;
		return Vector3.Lerp(points[i].position, points[i + 1].position, f - i);
	}
}
