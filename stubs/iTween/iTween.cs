// Stand-in for the iTween tween library: each tween is an iTween component on the tweened object
// that the frame loop advances with Time.deltaTime, then destroys itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Only these ease types exist here, while iTween has more, so any other name makes Enum.Parse
	/// throw.
	/// </summary>
	public enum EaseType { linear, easeOutQuad, easeInQuart, easeOutExpo, easeInOutExpo, easeInOutCirc, easeInBack, easeOutBack, easeInOutBack }

	string kind;
	Hashtable args;
	float time = 1, delay, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	bool started, stopped;
	Action<float> apply; // applies the tween at time fraction 0..1

	/// <summary>
	/// An odd argument count silently drops the last key here; iTween itself logs an error and
	/// returns null.
	/// </summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "MoveTo"); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "MoveBy"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "ScaleTo"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "RotateTo"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "ValueTo"); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, "PunchPosition"); }

	// Stops every tween on the object where it stands.
	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Halt();
	}

	static void Launch(GameObject target, Hashtable args, string kind) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.delay = Convert.ToSingle(args["delay"]);
		object e = args["easetype"];
		if (e is EaseType) tween.ease = (EaseType)e;
		else if (e is string && (string)e != "") tween.ease = (EaseType)Enum.Parse(typeof(EaseType), (string)e, true);
	}

	void Halt() {
		stopped = true;
		Destroy(this);
	}

	void Update() {
		if (args == null) Halt(); // a bare copy made by Instantiate
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) Begin();
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		apply(t);
		if (t < 1) return;
		Halt();
		if (args.Contains("oncomplete")) {
			GameObject to = args["oncompletetarget"] as GameObject ?? gameObject;
			string method = (string)args["oncomplete"];
			if (args.Contains("oncompleteparams")) to.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			else to.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	// Takes the start values once the delay is over; a newer tween of the same kind replaces an
	// older one on the object.
	void Begin() {
		started = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.kind == kind && other.started && !other.stopped) other.Halt();
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		Transform tr = transform;
		if (kind == "MoveTo" || kind == "MoveBy" || kind == "PunchPosition") {
			Vector3 from = local ? tr.localPosition : tr.position;
			Vector3 to;
			if (kind == "MoveTo") to = Target("position", from);
			else to = from + Target("amount", Vector3.zero);
			Action<Vector3> set = v => { if (local) tr.localPosition = v; else tr.position = v; };
			if (kind == "PunchPosition") apply = t => set(from + (to - from) * Punch(t));
			else apply = t => set(from + (to - from) * Ease(ease, t));
		} else if (kind == "ScaleTo") {
			Vector3 from = tr.localScale, to = Target("scale", from);
			apply = t => tr.localScale = from + (to - from) * Ease(ease, t);
		} else if (kind == "RotateTo") {
			Vector3 from = local ? tr.localEulerAngles : tr.eulerAngles, to = Target("rotation", from);
			// Each angle turns the short way round.
			Vector3 turn = new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z));
			apply = t => { Vector3 v = from + turn * Ease(ease, t); if (local) tr.localEulerAngles = v; else tr.eulerAngles = v; };
		} else {
			float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
			GameObject receiver = args["onupdatetarget"] as GameObject ?? gameObject;
			apply = t => {
				if (args.Contains("onupdate"))
					receiver.SendMessage((string)args["onupdate"], from + (to - from) * Ease(ease, t), SendMessageOptions.DontRequireReceiver);
			};
		}
	}

	// The vector under key (else current), with "x"/"y"/"z" overriding single components.
	Vector3 Target(string key, Vector3 current) {
		Vector3 v = args.Contains(key) ? (Vector3)args[key] : current;
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static float Turn(float from, float to) {
		return ((to - from) % 360 + 540) % 360 - 180;
	}

	// A shake that dies away: 1 at its peak, back to 0 at the end.
	static float Punch(float t) {
		if (t <= 0 || t >= 1) return 0;
		return Mathf.Pow(2, -10 * t) * Mathf.Sin(t * 2 * Mathf.PI / 0.3f);
	}

	public static float easeOutQuad(float start, float end, float value) {
		return start + (end - start) * Ease(EaseType.easeOutQuad, value);
	}

	// Penner's easing equations from 0 to 1.
	static float Ease(EaseType type, float t) {
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (type) {
		case EaseType.easeOutQuad: return -t * (t - 2);
		case EaseType.easeInQuart: return t * t * t * t;
		case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
		case EaseType.easeInOutExpo:
			if (t <= 0 || t >= 1) return t;
			t *= 2;
			return t < 1 ? 0.5f * Mathf.Pow(2, 10 * (t - 1)) : 0.5f * (2 - Mathf.Pow(2, -10 * (t - 1)));
		case EaseType.easeInOutCirc:
			t *= 2;
			if (t < 1) return -0.5f * (Mathf.Sqrt(1 - t * t) - 1);
			t -= 2;
			return 0.5f * (Mathf.Sqrt(1 - t * t) + 1);
		case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
		case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
		case EaseType.easeInOutBack:
			t *= 2;
			if (t < 1) return 0.5f * (t * t * ((s2 + 1) * t - s2));
			t -= 2;
			return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
		default: return t;
		}
	}
}
