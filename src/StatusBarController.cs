/*
 * Shows or hides the device status bar through a native function linked into the app.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class StatusBarController : MonoBehaviour 
{
	[DllImport("__Internal", EntryPoint = "showStatusBar")]
	private static extern void showStatusBar(bool visible);
	
	public static void set(bool v)
	{
		showStatusBar(v);
	}
}
