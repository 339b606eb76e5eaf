/*
 * A width, height and scale; tk2dCamera skips entries with a zero side and uses the first one the
 * screen fits.
 */
using UnityEngine;

[System.Serializable]
public class tk2dCameraResolutionOverride
{
	public int width = 960;
	public int height = 640;
	public float scale = 2;
}
