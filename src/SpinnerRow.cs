/*
 * One row of a TimePickerSpinner, holding the label that shows its value.
 */
using UnityEngine;

public class SpinnerRow : MonoBehaviour 
{
	public tk2dTextMesh text;
}
