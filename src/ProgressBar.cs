/*
 * A bar whose middle piece is scaled along x to the clamped progress; each Update shows the end
 * caps only while that scale is above zero and moves the right cap to the middle sprite's right
 * edge.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour 
{
	public GameObject middle;
	public GameObject left;
	public GameObject right;
	public GameObject middleSprite;

	public void setProgress(float p)
	{
		middle.transform.localScale = new Vector3(Mathf.Clamp01(p), middle.transform.localScale.y, middle.transform.localScale.z);
	}

	void Update()
	{
		bool visible = middle.transform.localScale.x > 0.0f;

		left.SetActive(visible);
		right.SetActive(visible);

		right.transform.position = new Vector3(middleSprite.renderer.bounds.max.x, right.transform.position.y, right.transform.position.z);
	}
}
