/*
 * A placeholder game: its win button clears the occurring alarm and reloads the Clock scene, and
 * touching the object itself hides it.
 */
using UnityEngine;

public class DummyMinigame : MonoBehaviour 
{
	public InputResponder btnWin;
	void Start()
	{
		btnWin.onTouch = win;
		GetComponent<InputResponder>().onTouch = () => { gameObject.SetActive(false); };
	}

	private void win()
	{
		Alarm.alarmIsOccuring = false;
		Application.LoadLevel("Clock");
	}
}
