/*
 * A vertical wheel of rows under a handle. setRows lays rows one rowHeight apart, a fifth of the
 * span between the limits, and snaps to row 0. Dragging moves the handle by the pointer's
 * movement; release turns the throw into a velocity that LateUpdate applies with smoothing and
 * decay, wrapping rows round unless noWrapping, hiding rows outside the limits and clicking once
 * per row passed. When the velocity dies out, or the throw was too slight, the row nearest the
 * center is snapped there and picked is raised with its text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TimePickerSpinner : InputResponder 
{
	public SpinnerRow rowPrefab;
	public Transform upperLimit;
	public Transform lowerLimit;
	public Transform handle;
	public bool noWrapping;

	private List<SpinnerRow> rows;
	private ThrowHelper th;
	private float rowHeight;
	private float clickTracker;
	private float velocity;
	private float smoothedVelocity;
	private float endSmoothedVelocity;
	private bool windingDown;
	private bool fastSnap;
	private bool snapping;

	/// <summary>
	/// Scales the throw velocity in onDrop; at 0 every release snaps at once.
	/// </summary>
	public static float THROW_VELOCITY_MULTIPLIER = 0;

	public event Action<string> picked;

	public void setRows(List<string> rowStrings)
	{
		const float visibleRows = 5.0f;

		if (rows != null)
		{
			foreach (SpinnerRow r in rows)
				Destroy(r.gameObject);
		}

		rows = new List<SpinnerRow>();
		// E.g. limits 5 units apart give rows 1 unit high.
		rowHeight = (upperLimit.position.y - lowerLimit.position.y) / visibleRows;

		for (int i = 0; i < rowStrings.Count; i++)
		{
			SpinnerRow row = Instantiate(rowPrefab) as SpinnerRow;
			row.transform.parent = handle;
			row.transform.localPosition = new Vector3(0.0f, -rowHeight * i, 0.0f);
			row.text.text = rowStrings[i];
			rows.Add(row);
		}

		clickTracker = handle.position.y;
		snap(0);
	}

	private void arrange()
	{
		// span is the height of all rows; a row more than one rowHeight above the upper limit
		// moves down by span, and one more than one rowHeight below the lower limit moves up by
		// span.
		float span = rowHeight * rows.Count;

		foreach (SpinnerRow row in rows)
		{
			if (!noWrapping && span > 0.0f)
			{
				while (row.transform.position.y > upperLimit.position.y + rowHeight)
					row.transform.position -= Vector3.up * span;

				while (row.transform.position.y < lowerLimit.position.y - rowHeight)
					row.transform.position += Vector3.up * span;
			}

			float y = row.transform.position.y;
			// Only rows inside the limits are active.
			row.gameObject.SetActive(y <= upperLimit.position.y && y >= lowerLimit.position.y);
		}
	}

	private void LateUpdate()
	{
		if (rows == null || snapping)
			return;

		if (Mathf.Abs(velocity) > 0.01f)
		{
			// smoothedVelocity moves halfway to velocity each frame while velocity loses 8%, so a
			// throw of 10 drops under 0.01 after about 83 frames.
			smoothedVelocity = Mathf.Lerp(smoothedVelocity, velocity, 0.5f);
			handle.position += Vector3.up * smoothedVelocity * Time.deltaTime;
			velocity *= 0.92f;
			windingDown = true;

			clampForNoWrap();
			arrange();
			click();
		}
		else if (windingDown)
		{
			// Runs once when motion stops, snapping to the nearest row.
			windingDown = false;
			velocity = 0.0f;
			smoothedVelocity = 0.0f;
			snap();
		}
	}

	public override void onMouseDown(KeyCode k)
	{
		base.onMouseDown(k);

		velocity = 0.0f;
		smoothedVelocity = 0.0f;
		windingDown = false;
		snapping = false;
	}

	public override void onPickup(Vector3 mousePos)
	{
		th = new ThrowHelper();
		holdPos = mousePos;
	}

	public override void onDrag(Vector3 mousePos)
	{
		handle.position += Vector3.up * (mousePos.y - holdPos.y);
		holdPos = mousePos;

		th.addSample(mousePos.y);

		clampForNoWrap();
		arrange();
		click();
	}

	public override void onDrop(Vector3 mousePos)
	{
		velocity = th.getThrowVelocity() * THROW_VELOCITY_MULTIPLIER;
		endSmoothedVelocity = velocity;
		// Throws of 0.01 or less snap at once; faster ones coast in LateUpdate first.
		fastSnap = Mathf.Abs(velocity) <= 0.01f;

		if (fastSnap)
			snap();
	}

	public void snap()
	{
		if (rows == null || rows.Count == 0)
			return;

		float center = (upperLimit.position.y + lowerLimit.position.y) / 2.0f;
		int nearest = 0;
		float nearestDistance = float.MaxValue;

		// Picks the row closest to the center; ties keep the lower index.
		for (int i = 0; i < rows.Count; i++)
		{
			float distance = Mathf.Abs(rows[i].transform.position.y - center);

			if (distance < nearestDistance)
			{
				nearestDistance = distance;
				nearest = i;
			}
		}

		snap(nearest);
	}

	public void snap(int forceRow)
	{
		if (rows == null || forceRow < 0 || forceRow >= rows.Count)
			return;

		snapping = true;

		float center = (upperLimit.position.y + lowerLimit.position.y) / 2.0f;
		// Moves the whole handle so the chosen row sits exactly at the center, then rearranges.
		handle.position += Vector3.up * (center - rows[forceRow].transform.position.y);
		arrange();

		velocity = 0.0f;
		smoothedVelocity = 0.0f;
		windingDown = false;
		snapping = false;

		// picked is raised on every snap, even when the row did not change.
		if (picked != null)
			picked(rows[forceRow].text.text);
	}

	private void click()
	{
		// Plays the click whenever the handle has moved a full row since the last click, in either
		// direction.
		if (Mathf.Abs(handle.position.y - clickTracker) >= rowHeight)
		{
			clickTracker = handle.position.y;

			if (audio != null)
				audio.Play();
		}
	}

	private void clampForNoWrap()
	{
		if (!noWrapping || rows == null || rows.Count == 0)
			return;

		float center = (upperLimit.position.y + lowerLimit.position.y) / 2.0f;
		float first = rows[0].transform.position.y;
		float last = rows[rows.Count - 1].transform.position.y;

		// The first row may not go below the center nor the last row above it, so the wheel stops
		// at its ends.
		if (first < center)
			handle.position += Vector3.up * (center - first);
		else if (last > center)
			handle.position -= Vector3.up * (last - center);
	}
}
