/*
 * Serializable per-character record holding a single float, advance.
 */
using UnityEngine;

[System.Serializable]
public class tk2dFontChar {
	public float advance;
}
