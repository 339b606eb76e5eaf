/*
 * A label edited through the touch-screen keyboard. Opening the keyboard starts a coroutine that
 * waits for it to be done or cleared, then raises finished with the typed text, or an empty string
 * if the keyboard was cleared.
 */
using UnityEngine;
using System.Collections;
using System;

public class TextField : MonoBehaviour 
{
	public tk2dTextMesh lblText;
	public string hint_text;
	public string default_text;
	public bool secure;
	
	private TouchScreenKeyboardType kybdType = TouchScreenKeyboardType.Default;
	private bool pc_kybdDone = false;
	
	private TouchScreenKeyboard keyboard;
	
	public event Action<string> finished;

	/// <summary>
	/// Write-only; sets the label.
	/// </summary>
	public string text { set { lblText.text = value; } }
	
	public void showKeyboard(string s)
	{
		keyboard = TouchScreenKeyboard.Open(s, kybdType, false, false, secure);
		StartCoroutine(IwaitForKeyboard());
	}
	
	public void showKeyboard()
	{
		keyboard = TouchScreenKeyboard.Open(hint_text, kybdType, false, false, secure);
		StartCoroutine(IwaitForKeyboard());
	}
	
	public void Update()
	{
		if (pc_kybdDone)
		{
			keyboard = null;	
			pc_kybdDone = false;
			lblText.text = Input.inputString;
		}
	}
	
	/// <summary>
	/// Opens the keyboard on the field's text; finished is raised with what was typed.
	/// </summary>
	public void allowEdit()
	{
		showKeyboard(lblText.text);
	}
	
	/// <summary>
	/// Closes the keyboard; a keyboard closed this way finishes with nothing typed.
	/// </summary>
	public void disallowEdit()
	{
		if (keyboard != null)
			keyboard.active = false;
		keyboard = null;
	}
	
	public void hideKeyboard()
	{
		keyboard.active = false;
	}
	
	private IEnumerator IwaitForKeyboard()
	{
		// Waits for the end of the frame before polling, then checks once per frame.
		yield return new WaitForEndOfFrame();
		
		while(true)
		{
			if (keyboard == null)
				break;
			else if (keyboard.done)
				break;
			else
				yield return null;
		}

		// finished is raised without a null check, so it needs a listener; a cleared keyboard
		// reports an empty string.
		if (keyboard == null)
			finished("");
		else
			finished(keyboard.text);
	}
}
