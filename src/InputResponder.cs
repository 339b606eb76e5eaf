using UnityEngine;
using System;

/// <summary>
/// Base of every button: InputManager hands it the touches that land on its collider. A press
/// calls onMouseDown, which calls onClick, which asks InputManager to follow the touch (onPickup,
/// onDrag, onDrop); a touch that ends while still followed is a click (onTouch, clicked).
/// </summary>
public class InputResponder : MonoBehaviour {
	public class Delegates {
		public event Action mouseDown;
		
		public void raiseMouseDown() {
			if (mouseDown != null) mouseDown();
		}
	}
	
	public Action onTouch;
	public event Action clicked;
	public event Action<InputResponder> clickedWithReference;
	public Delegates delegates = new Delegates();
	
	/// <summary>
	/// A disabled responder ignores touches.
	/// </summary>
	public bool disabled = false;
	public bool drawOutline = true;
	public bool lockY = false;
	public int btnID = 0;
	public Vector3 holdPos;
	public float width = 1.0f;
	public float height = 1.0f;
	public int screenWidth;
	public int screenHeight;
	public tk2dSprite buttonClickedOverlay;
	/// <summary>
	/// A demo row's control, left alone by the list's edit mode.
	/// </summary>
	public bool demoOff;
	
	private ResponderAnimator _animator;
	
	public ResponderAnimator animator {
		get {
			if (_animator == null) _animator = new ResponderAnimator(this);
			return _animator;
		}
	}
	
	public virtual void onMouseDown(KeyCode k) {
		delegates.raiseMouseDown();
		onClick(k);
	}
	
	public virtual void onClick(KeyCode k) {
		InputManager.inst.addCallback(this, holdPos = InputManager.inst.touchPosition);
	}
	
	public virtual void onPickup(Vector3 mousePos) {
	}
	
	public virtual void onDrag(Vector3 mousePos) {
	}
	
	public virtual void onDrop(Vector3 mousePos) {
	}
	
	public void click() {
		if (onTouch != null) onTouch();
		if (clicked != null) clicked();
		if (clickedWithReference != null) clickedWithReference(this);
	}
	
	/// <summary>
	/// Puts the responder back to its resting state (state 0) without raising clicked.
	/// </summary>
	public void toggleButtonOnWithoutNotification(bool immediate) {
		animator.State = 0;
	}
	
	public void addCenteredCollider(Vector3 pos) {
		addCenteredCollider(pos, width, height);
	}
	
	/// <summary>
	/// Gives the responder a w by h collider centred on the world position pos.
	/// </summary>
	public void addCenteredCollider(Vector3 pos, float w, float h) {
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) box = gameObject.AddComponent<BoxCollider>();
		box.center = transform.InverseTransformPoint(pos);
		box.size = new Vector3(w, h, 1.0f);
		width = w;
		height = h;
	}
	
	/// <summary>
	/// For a responder passed to InputManager.addRollover: takes a touch that begins on it.
	/// </summary>
	public void checkTouchAndDrag() {
		if (Input.GetMouseButtonDown(0) && !disabled && InputManager.inst.responderAt(InputManager.inst.touchPosition) == this) {
			onMouseDown(KeyCode.Mouse0);
		}
	}
}
