/*
 * One row of a MenuList. A click registers a drag callback sized to the row and tells the list at
 * once; drags go to the list's dragPassthrough when it has one, and a drop that was passed
 * through, or that moved more than 0.25 vertically, removes the callback.
 */
using UnityEngine;

public class ListEntry : InputResponder 
{
	public tk2dTextMesh label;
	public tk2dSprite divider;
	
	public MenuList list;
	
	public int index = 0;

	public bool Locked = false;
	
	/// <summary>
	/// The text a row was added with (MenuList.add).
	/// </summary>
	public string text;
	
	public void Start()
	{

	}

	public void LockEntry(bool EnableLock)
	{
		// Locked is the inverse of the argument: true unlocks and shows the plain label, false
		// locks and appends an asterisk.
		Locked = !EnableLock;

		if (!Locked)
		{
			// The label comes from the list's string at index, so entryStrings must still hold
			// this row.
			label.text = list.entryStrings[index].ToUpper();
		}
		else
		{
			label.text = list.entryStrings[index].ToUpper() + " *";
		}
	}
	
	public override void onClick(KeyCode k)
	{
		// The row's 10 by 1.3 size is converted using the camera viewport in pixels over twice
		// CURRENT_RESOLUTION.
		screenWidth = (int) (BasicCamera.inst.GetComponent<tk2dCamera>().mainCamera.rect.width * Screen.width);
		screenHeight = (int) (BasicCamera.inst.GetComponent<tk2dCamera>().mainCamera.rect.height * Screen.height);
		
		width = 10.0f * screenWidth / (BasicCamera.CURRENT_RESOLUTION.x * 2.0f);
		height = 1.3f * screenHeight / (BasicCamera.CURRENT_RESOLUTION.y * 2.0f);
		
		drawOutline = false;
		
		InputManager.inst.addCallback(this, holdPos = new Vector3(transform.position.x - width / 2.0f, transform.position.y - height / 2.0f, transform.position.z - 100));
		// The list hears of the click now, before any drop.
		list.entryWasClicked(index);
	}
	
	public override void onPickup(Vector3 mousePos)
	{
		if (list.dragPassthrough != null)
		{
			list.dragPassthrough.drawOutline = drawOutline;
			list.dragPassthrough.onPickup(mousePos);
		}
	}
	
	public override void onDrag(Vector3 mousePos)
	{
		if (list.dragPassthrough != null)
		{
			list.dragPassthrough.onDrag(mousePos);
		}
	}
	
	public override void onDrop(Vector3 mousePos)
	{
		if (list.dragPassthrough != null)
		{
			list.dragPassthrough.onDrop(mousePos);
			
			// dragged too much, don't allow the click
			InputManager.inst.removeCallback(this);
		}
		else if (Mathf.Abs(mousePos.y - holdPos.y) > 0.25f)
		{
			// dragged too much, don't allow the click
			InputManager.inst.removeCallback(this);
		}
	}
}
