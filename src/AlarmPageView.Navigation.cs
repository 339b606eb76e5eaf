using UnityEngine;
using System.Collections;

public partial class AlarmPageView {
	/// <summary>
	/// The title label of the page stack's header.
	/// </summary>
	public tk2dTextMesh lblTitle { get { return alarmsTab.lblTitle; } }
	
	/// <summary>
	/// The page this one was opened from, shown again by Show.
	/// </summary>
	public GameObject parent;
	
	/// <summary>
	/// Waits for a running page transition to end, then does what the left button does.
	/// </summary>
	private IEnumerator _back() {
		while (AlarmsTab.transitionActive) {
			yield return null;
		}
		btnLeftClicked();
	}
	
	/// <summary>
	/// Sent by the slide tween when this page has left the screen. A page popped off the top
	/// (index is its place in the stack) leaves the stack and hides.
	/// </summary>
	public void pageExited(int index) {
		if (index > 0 && index == alarmsTab.pageStack.Count - 1 && alarmsTab.pageStack[index] == this) {
			alarmsTab.pageStack.RemoveAt(index);
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns to page, with the tab bar and view that opening this one hid.
	/// </summary>
	public void Show(GameObject page) {
		if (page != null) {
			page.SetActive(true);
		}
		UIManager.tabBar.gameObject.SetActive(true);
		UIManager.view.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Shows the named child page, or hides it when it is showing.
	/// </summary>
	public void showHideSubpage(string name) {
		Transform subpage = transform.FindChild(name);
		subpage.gameObject.SetActive(!subpage.gameObject.activeSelf);
	}
}
