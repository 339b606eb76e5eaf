/*
 * Base for pages, with onShow and onHide hooks that do nothing unless overridden.
 */
using UnityEngine;

public class PageView : MonoBehaviour 
{
	public virtual void onShow()
	{

	}

	public virtual void onHide()
	{

	}
}
