/*
 * A tab bar whose fadeOut hides it at once by deactivating its object.
 */
using UnityEngine;

public class TabBar : MonoBehaviour 
{
	void Start()
	{

	}

	public void fadeOut()
	{
		gameObject.SetActive(false);
	}
}
