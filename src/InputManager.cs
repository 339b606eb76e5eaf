/*
 * Each frame Update reads the mouse as the touch. A press goes to the responder under it, a held
 * touch that moves goes as onDrag to every followed responder, and on release each followed
 * responder gets onDrop and, if it is still followed, a click. Responders are followed from
 * addCallback, normally reached through InputResponder.onClick, until removeCallback or release.
 * Rollover responders are skipped on press and take touches through their own checkTouchAndDrag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Turns the engine's touches into responder calls. The touched responder is the nearest enabled
/// collider under the touch that is not on a hidden layer.
/// </summary>
public class InputManager : MonoBehaviour {
	public static InputManager inst;
	
	private List<InputResponder> rollovers = new List<InputResponder>();
	private List<InputResponder> callbacks = new List<InputResponder>();
	private Vector3 lastPos;
	
	void Awake() {
		inst = this;
	}
	
	public Vector3 touchPosition {
		get { return Camera.main.ScreenToWorldPoint(Input.mousePosition); }
	}
	
	public InputResponder responderAt(Vector3 pos) {
		Collider nearest = null;
		// Every BoxCollider in the scene is tested on each call, by x and y only. Of two
		// overlapping colliders with centres at z -2 and z 0, the one at -2 wins, being nearer the
		// camera.
		foreach (BoxCollider box in FindObjectsOfType(typeof(BoxCollider))) {
			Bounds b = box.bounds;
			if (!box.enabled || !box.gameObject.activeInHierarchy || LayerMask.LayerToName(box.gameObject.layer).EndsWith("Hidden")) continue;
			if (pos.x < b.min.x || pos.x > b.max.x || pos.y < b.min.y || pos.y > b.max.y) continue;
			if (nearest == null || b.center.z < nearest.bounds.center.z) nearest = box;
		}
		// If the nearest collider has no InputResponder the result is null, so the touch reaches
		// nothing behind it either.
		return nearest == null ? null : nearest.GetComponent<InputResponder>();
	}
	
	public void addRollover(InputResponder responder) {
		rollovers.Add(responder);
	}
	
	/// <summary>
	/// Follows the touch for the responder until it ends.
	/// </summary>
	public void addCallback(InputResponder responder, Vector3 holdPos) {
		// The Contains check keeps a responder from being followed twice, which would send it two
		// onDrag calls per move.
		if (!callbacks.Contains(responder)) callbacks.Add(responder);
		responder.onPickup(touchPosition);
	}
	
	public void removeCallback(InputResponder responder) {
		callbacks.Remove(responder);
	}
	
	void Update() {
		Vector3 pos = touchPosition;
		
		if (Input.GetMouseButtonDown(0)) {
			InputResponder touched = responderAt(pos);
			lastPos = pos;
			if (touched != null && touched.enabled && !touched.disabled && !rollovers.Contains(touched)) {
				touched.onMouseDown(KeyCode.Mouse0);
			}
		} else if (Input.GetMouseButton(0) && pos != lastPos) {
			lastPos = pos;
			// The copy lets a responder call removeCallback during its own onDrag or onDrop.
			foreach (InputResponder responder in callbacks.ToArray()) {
				responder.onDrag(pos);
			}
		}
		
		if (Input.GetMouseButtonUp(0)) {
			foreach (InputResponder responder in callbacks.ToArray()) {
				responder.onDrop(pos);
				// Remove is true only if onDrop left the responder followed, so one that calls
				// removeCallback in onDrop gets no click.
				if (callbacks.Remove(responder)) responder.click();
			}
		}
	}
}
