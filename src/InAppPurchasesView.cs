/*
 * Show hides the given view; the other methods do nothing.
 */
using UnityEngine;

public class InAppPurchasesView : MonoBehaviour 
{
	void Start()
	{

	}

	void Update()
	{

	}

	void Show(GameObject currentView)
	{
		currentView.SetActive(false);
	}

	void Hide()
	{

	}
}
