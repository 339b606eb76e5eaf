/*
 * Drags a payload vertically between limitBottom and limitTop, pushing its z out by its distance
 * from limitBottom times springiness. Crossing a limit during a drag starts a half-second eased
 * snap back to 0.1 inside it; in between, pointer samples feed a ThrowHelper. On drop the payload
 * coasts by the throw velocity for half a second and then snaps to whichever limit is nearer.
 * setContents derives limitTop from the lowest child of the container.
 */
using UnityEngine;
using System.Collections;

public class ScrollView : InputResponder 
{
	public GameObject payload;
	public float limitTop;
	public float limitBottom;
	public float springiness;
	
	private ThrowHelper th;
	
	private float payloadZ;
	private MoveOverTime payloadMover;
	
	private float screenHalf;
	
	public int phase = 0;
	
	/// <summary>
	/// The ScrollContainer's object, moved by the payload.
	/// </summary>
	public GameObject container;
	/// <summary>
	/// The item to keep in view.
	/// </summary>
	public Transform target;
	
	void Start()
	{
		th = new ThrowHelper();
		payloadZ = payload.transform.position.z;
		
		screenHalf = BasicCamera.inst.GetComponent<tk2dCamera>().ScreenExtents.center.y;
	}
	
	private IEnumerator snapTo(float snapPos)
	{
		float ia = 0.0f;
		const float snapDuration = 0.5f;
		
		while (ia < 1.0f - Mathf.Epsilon)
		{
			// ia runs 0 to 1 over 0.5 seconds; at ia 1 the eased factor is 1, so the last frame
			// lands exactly on snapPos.
			ia = Mathf.Min(1.0f, ia + Time.smoothDeltaTime / snapDuration);
			payload.transform.position = new Vector3(
				payload.transform.position.x,
				payload.transform.position.y + (snapPos - payload.transform.position.y) * iTween.easeOutQuad(0.0f, 1.0f, ia),
				payload.transform.position.z
			);
			
			yield return null;
		}
	}
	
	public override void onPickup(Vector3 pos)
	{
		payload.transform.position = new Vector3(
			payload.transform.position.x,
			payload.transform.position.y,
			payloadZ + springiness * 0.5f
		);
	}
	
	public override void onDrag(Vector3 pos)
	{
		// z is payloadZ plus the distance from limitBottom times springiness; e.g. 2 units above
		// it with springiness 0.5 pushes z out by 1.
		payload.transform.position = new Vector3(
			payload.transform.position.x,
			payload.transform.position.y + pos.y - holdPos.y,
			payloadZ + Mathf.Abs((payload.transform.position.y + pos.y - holdPos.y) - limitBottom) * springiness
		);
		
		// Throw samples are taken only strictly inside the limits.
		if (payload.transform.position.y < limitTop && payload.transform.position.y > limitBottom)
		{
			th.addSample(pos.y);
		}
		else if (payload.transform.position.y >= limitTop)
		{
			// Stops any running snap before starting a new one.
			StopAllCoroutines();
			StartCoroutine(snapTo(limitTop -0.1f));
			payload.transform.position = new Vector3(
				payload.transform.position.x,
				payload.transform.position.y,
				payloadZ + springiness * 0.5f
			);
		}
		else if (payload.transform.position.y <= limitBottom)
		{
			StopAllCoroutines();
			StartCoroutine(snapTo(limitBottom + 0.1f));
			payload.transform.position = new Vector3(
				payload.transform.position.x,
				payload.transform.position.y,
				payloadZ + springiness * 0.5f
			);
		}
	}
	
	public override void onDrop(Vector3 pos)
	{
		float throwValue = th.getThrowVelocity();
		
		// Built with a target half the throw value above, a 0.5 duration and a step that adds
		// throwValue times the step's time argument.
		MoveOverTime payloadMover = new MoveOverTime(
			payload.transform.position + Vector3.up * (throwValue / 2.0f),
			0.5f,
			payload,
			time => payload.transform.position += Vector3.up * throwValue * time
		);
		
		// When the mover finishes, snaps to the nearer limit; equal distances go to limitBottom.
		payloadMover.callWhenFinished(
			() => StartCoroutine(snapTo(
				Mathf.Abs(payload.transform.position.y - limitTop) < Mathf.Abs(payload.transform.position.y - limitBottom)
				   	? limitTop - 0.1f
				   	: limitBottom + 0.1f
			))
		);
	}
	
	/// <summary>
	/// Lets the payload scroll far enough to show the lowest item of the container.
	/// </summary>
	public void setContents()
	{
		float lowest = 0.0f;
		foreach (Transform item in container.GetComponentsInChildren<Transform>())
		{
			// lowest is the most negative child offset from the container and never above 0; e.g.
			// a child 6 below with limitBottom 1 gives limitTop 7.
			lowest = Mathf.Min(lowest, item.position.y - container.transform.position.y);
		}
		limitTop = limitBottom - lowest;
	}
	
	public void ResetPosition()
	{
		payload.transform.localPosition = Vector3.zero;
	}

	public void SetTopLimit(float limit)
	{
		limitTop = limit;
	}
	
	void Update()
	{
		// Resolves the throw samples each frame; any nonzero velocity stops iTween on this object.
		th.resolve(2);
		
		if (th.getThrowVelocity() != 0)
		{
			iTween.Stop(gameObject);
		}
	}
}
