/*
 * Drops the object down one of two fixed columns once a minute. The column depends on the half of
 * the day: left before noon, right from noon on. The object falls in compounding steps while the
 * clock second reads 59 or 0. At second 10 it snaps back to y -2.356, and its step and factor are
 * reset.
 */
using System;
using UnityEngine;

public class TimedDrop : MonoBehaviour
{
	/// <summary>
	/// Hours 0–11 place the object at x -3.302 and later hours at 3.302. The current z is kept.
	/// </summary>
	private void Start()
	{
		int hour = DateTime.Now.Hour;
		if (hour <= 11)
		{
			this.transform.position = new Vector3(-3.302f, -2.356f, this.transform.position.z);
			return;
		}
		this.transform.position = new Vector3(3.302f, -2.356f, this.transform.position.z);
	}

	private void Update()
	{
		DateTime now = DateTime.Now;
		int hour = now.Hour;
		int second = now.Second;
		if (!this.IsTickLocked)
		{
			// This runs on every frame whose second reads 59, so the factor and the step compound
			// many times within that second. After a reset, the first frame gives a factor of
			// 1.0005 and a step of 0.006 × 1.0005 = 0.006003.
			if (second == 59)
			{
				this.AccelerationFactor *= 1.0005f;
				this.FallStep *= this.AccelerationFactor;
				if (hour <= 11)
				{
					// A step is taken only while y is at or above -4.33, so the last step can land
					// up to one FallStep below that floor.
					if (base.transform.position.y >= -4.33f)
					{
						Vector3 position = base.transform.position;
						position.x = -3.302f;
						position.y -= this.FallStep;
						base.transform.position = position;
					}
				}
				else if (base.transform.position.y >= -4.33f)
				{
					Vector3 position2 = base.transform.position;
					position2.x = 3.302f;
					position2.y -= this.FallStep;
					base.transform.position = position2;
				}
			}
			// Second 0 multiplies the factor by 1.03 on each frame, so the drop speeds up sharply.
			if (second == 0)
			{
				this.AccelerationFactor *= 1.03f;
				this.FallStep *= this.AccelerationFactor;
				if (hour <= 11)
				{
					if (base.transform.position.y >= -4.33f)
					{
						Vector3 position3 = base.transform.position;
						position3.x = -3.302f;
						position3.y -= this.FallStep;
						base.transform.position = position3;
					}
				}
				else if (base.transform.position.y >= -4.33f)
				{
					Vector3 position4 = base.transform.position;
					position4.x = 3.302f;
					position4.y -= this.FallStep;
					base.transform.position = position4;
				}
			}
			if (second == 1)
			{
				this.IsTickLocked = true;
			}
		}
		// This runs on every frame of second 10 whether or not the lock is set. It restores the
		// step to 0.006 and the factor to 1.
		if (second == 10)
		{
			this.IsTickLocked = false;
			this.FallStep = 0.006f;
			this.AccelerationFactor = 1f;
			if (hour <= 11)
			{
				this.transform.position = new Vector3(-3.302f, -2.356f, this.transform.position.z);
				return;
			}
			this.transform.position = new Vector3(3.302f, -2.356f, this.transform.position.z);
		}
	}

	private float FallStep = 0.01f;

	private float AccelerationFactor = 1f;

	private bool IsTickLocked;
}
