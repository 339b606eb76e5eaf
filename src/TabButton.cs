/*
 * Tab buttons of which one is active at a time, tracked in the static activeButton. Start shows
 * each button's default state; clicking an inactive tab turns the previous one off, turns this one
 * on with its overlay and view, and sets the status bar.
 */
using UnityEngine;

public class TabButton : InputResponder 
{
	public static TabButton activeButton;

	public tk2dSprite spriteOn;
	public tk2dSprite spriteOff;
	public tk2dTextMesh label;
	public GameObject overlay;
	public GameObject view;
	public bool isDefault;
	public bool hasStatusBar;
	public bool triggersUserGuide;

	public void Start()
	{
		setActive(isDefault);

		if (isDefault)
			activeButton = this;
	}

	private void setActive(bool active)
	{
		spriteOn.renderer.enabled = active;
		spriteOff.renderer.enabled = !active;

		if (overlay != null)
			overlay.SetActive(active);

		if (view != null)
			view.SetActive(active);
	}

	public override void onClick(KeyCode k)
	{
		if (activeButton == this)
			return;

		if (activeButton != null)
			activeButton.setActive(false);

		activeButton = this;
		setActive(true);

		// Each tab chooses whether the status bar shows while it is open.
		StatusBarController.set(hasStatusBar);
	}
}
