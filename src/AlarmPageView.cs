/*
 * Base for the alarm tab's pages. Awake wires both header buttons to virtual handlers, and onShow
 * and onHide show and enable or hide and disable them. The left button defaults to popping the
 * tab's page stack, and the right button does nothing.
 */
using UnityEngine;

public partial class AlarmPageView : PageView {
	public AlarmsTab	alarmsTab;
	public InputResponder btnRight;
	public InputResponder btnLeft;
	
	private float buttonSpeed = 0.1f;
	
	public virtual void Awake() {
		btnRight.clicked += btnRightClicked;
		btnLeft.clicked += btnLeftClicked;
	}
	
	public void title(string t) {
		this.lblTitle.text = t.ToUpper();
	}
	
	public override void onShow() {
		btnLeft.gameObject.SetRecursively("ButtonVisible");
		btnRight.gameObject.SetRecursively("ButtonVisible");
		btnLeft.disabled = false;
		btnRight.disabled = false;
	}
		
	public override void onHide() {
		btnLeft.gameObject.SetRecursively("ButtonHidden");
		btnRight.gameObject.SetRecursively("ButtonHidden");
		btnLeft.disabled = true;
		btnRight.disabled = true;
	}

	public virtual void btnLeftClicked() {
		// default behavior
		alarmsTab.popPage();
	}
	
	public virtual void btnRightClicked() {
		
	}
	
	public void back() {
		// imitate a button click
		StartCoroutine(_back());
	}
}
