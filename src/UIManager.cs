using UnityEngine;

/// <summary>
/// The app's tab bar, its current view and the busy indicator.
/// </summary>
public class UIManager : MonoBehaviour {
	public static bool SHOW_BUSY_INDICATOR = false;
	public static TabBar tabBar;
	public static Transform view;
	
	public TabBar sceneTabBar;
	public Transform sceneView;
	public GameObject busyIndicator;
	
	private static UIManager inst;
	
	void Awake() {
		inst = this;
		tabBar = sceneTabBar;
		view = sceneView;
	}
	
	void Update() {
		busyIndicator.SetActive(SHOW_BUSY_INDICATOR);
	}
	
	public static void hideBusyIndicator() {
		SHOW_BUSY_INDICATOR = false;
		if (inst != null) inst.busyIndicator.SetActive(false);
	}
}
