/*
 * Raises dismissed on any click; with no subscribers the click does nothing.
 */
using UnityEngine;

public class StartButton : InputResponder {
	
	public event System.Action dismissed; 

	public override void onClick(KeyCode k){
		if(dismissed != null)
			dismissed();
	} 

}
