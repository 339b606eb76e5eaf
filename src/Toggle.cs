/*
 * A sliding on/off switch. Dragging moves the slider along x between offPos and onPos; on release
 * a slider still within 0.05 of its resting place counts as a tap and flips the state, otherwise
 * it tweens to the nearer end and changes state if that end differs. changed is raised on state
 * changes from input, not from setIsOn. Update fades the on background with the slider's position.
 */
using UnityEngine;
using System;

public class Toggle : InputResponder 
{
	public Transform onPos;
	public Transform offPos;
	public tk2dSprite onBackground;
	public tk2dTextMesh lblOn;
	public tk2dTextMesh lblOff;
	public GameObject slider;
	public bool isOn;

	public event Action<bool> changed;

	void Start()
	{
		setIsOn(isOn);
	}

	void Update()
	{
		// InverseLerp gives 0 at offPos and 1 at onPos; the slider halfway makes the background
		// half opaque.
		float t = Mathf.InverseLerp(offPos.position.x, onPos.position.x, slider.transform.position.x);
		onBackground.color = new Color(onBackground.color.r, onBackground.color.g, onBackground.color.b, t);
	}

	public override void onPickup(Vector3 mousePos)
	{
		iTween.Stop(slider);
	}

	public override void onDrag(Vector3 mousePos)
	{
		// Min and Max let onPos lie on either side of offPos.
		float x = Mathf.Clamp(mousePos.x, Mathf.Min(offPos.position.x, onPos.position.x), Mathf.Max(offPos.position.x, onPos.position.x));
		slider.transform.position = new Vector3(x, slider.transform.position.y, slider.transform.position.z);
	}

	public override void onDrop(Vector3 mousePos)
	{
		Vector3 rest = isOn ? onPos.position : offPos.position;

		if (Mathf.Abs(slider.transform.position.x - rest.x) < 0.05f)
			toggle();
		else
			snap();
	}

	public override void onClick(KeyCode k)
	{
		base.onClick(k);
	}

	public void toggle()
	{
		setIsOn(!isOn);

		if (changed != null)
			changed(isOn);
	}

	public void setIsOn(bool b)
	{
		isOn = b;

		Vector3 target = isOn ? onPos.position : offPos.position;
		// Jumps without a tween; callers of setIsOn get no changed event.
		slider.transform.position = new Vector3(target.x, slider.transform.position.y, slider.transform.position.z);
	}

	private void snap()
	{
		float x = slider.transform.position.x;
		// Ties go to off.
		bool on = Mathf.Abs(x - onPos.position.x) < Mathf.Abs(x - offPos.position.x);

		Vector3 target = on ? onPos.position : offPos.position;
		iTween.MoveTo(slider, new Vector3(target.x, slider.transform.position.y, slider.transform.position.z), 0.2f);

		if (on != isOn)
		{
			isOn = on;

			if (changed != null)
				changed(isOn);
		}
	}

	public void fade(bool vis)
	{
		float alpha = vis ? 1.0f : 0.3f;

		lblOn.color = new Color(lblOn.color.r, lblOn.color.g, lblOn.color.b, alpha);
		lblOff.color = new Color(lblOff.color.r, lblOff.color.g, lblOff.color.b, alpha);

		// A faded switch also takes no touches, as its collider is off.
		collider.enabled = vis;
	}
}
