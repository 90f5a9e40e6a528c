using System;
using UnityEngine;

/// <summary>
/// Runs a rightward bubble cycle tied to a level l that rises with the local time over each
/// half-day. It has the largest starting fall (0.04) and faster damping decay. The bubble drops and
/// moves right until it is XMargin past its start column, climbs back to l, and turns transparent.
/// Update's random branch, on about 0.6% of frames, returns it to the start and restores the
/// changing fields. The left column is used before noon and the right from noon on.
/// </summary>
public class bubbleD : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// On the roughly 99.4% of frames taken here, opacity is set first and bubblea may hide the
		// sprite again before the frame ends.
		if (UnityEngine.Random.Range(0f, 1f) > 0.006)
		{
			base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			this.bubblemov();
			return;
		}
		// The restart y is BaseY plus half-day seconds × 5.185/43200. For example, 15:00:00 counts
		// as 10800 s, giving y = -2.08 + 1.29625 = -0.78375.
		DateTime now = DateTime.Now;
		int hour = now.Hour;
		int minute = now.Minute;
		int second = now.Second;
		if (hour <= 11)
		{
			int num = hour * 3600;
			int num2 = minute * 60;
			int num3 = num + num2 + second;
			float num4 = this.DayHeight / 43200f;
			float num5 = num3 * num4;
			this.transform.position = new Vector3(this.LeftStartX, this.BaseY + num5, this.transform.position.z);
			this.FallSpeed = this.InitialFallSpeed;
			this.FallDamping = this.InitialFallDamping;
			this.DriftSpeed = this.InitialDriftSpeed;
			this.DriftGrowth = this.InitialDriftGrowth;
			return;
		}
		// Subtracting 12 from the hour restarts the count at noon.
		int num6 = (hour - 12) * 3600;
		int num7 = minute * 60;
		int num8 = num6 + num7 + second;
		float num9 = this.DayHeight / 43200f;
		float num10 = num8 * num9;
		this.transform.position = new Vector3(this.RightStartX, this.BaseY + num10, this.transform.position.z);
		this.FallSpeed = this.InitialFallSpeed;
		this.FallDamping = this.InitialFallDamping;
		this.DriftSpeed = this.InitialDriftSpeed;
		this.DriftGrowth = this.InitialDriftGrowth;
	}

	/// <summary>
	/// Computes l the same way as the restart and forwards it to bubblea.
	/// </summary>
	private void bubblemov()
	{
		DateTime now = DateTime.Now;
		int hour = now.Hour;
		int minute = now.Minute;
		int second = now.Second;
		if (hour <= 11)
		{
			int num = hour * 3600;
			int num2 = minute * 60;
			int num3 = num + num2 + second;
			float num4 = this.DayHeight / 43200f;
			float num5 = num3 * num4;
			float l = this.BaseY + num5;
			this.bubblea(l);
			return;
		}
		int num6 = (hour - 12) * 3600;
		int num7 = minute * 60;
		int num8 = num6 + num7 + second;
		float num9 = this.DayHeight / 43200f;
		float num10 = num8 * num9;
		float l2 = this.BaseY + num10;
		this.bubblea(l2);
	}

	/// <summary>
	/// Checks follow each other in one pass. The fall step runs before the floor check, so a drop
	/// below BaseY restarts the bubble in the same frame.
	/// </summary>
	private void bubblea(float l)
	{
		DateTime now = DateTime.Now;
		int hour = now.Hour;
		int second = now.Second;
		int minute = now.Minute;
		if (hour <= 11)
		{
			// The limit is -1.91 + 0.12 = -1.79, which is about 48 rightward steps of 0.0025.
			float num = this.LeftStartX + this.XMargin;
			if (base.transform.position.y > l - this.HideOffset && base.transform.position.x < num)
			{
				// With DampingDecay 0.015, the steps from 0.04 run 0.0386, 0.0367, 0.0343, and the
				// damping is still about 0.26 at step 48.
				this.FallSpeed *= this.FallDamping;
				this.FallDamping -= this.DampingDecay;
				Vector3 position = base.transform.position;
				position.x += this.HorizontalStep;
				position.y -= this.FallSpeed;
				base.transform.position = position;
			}
			// For the first minutes after midnight or noon, l lies within 0.0386 of BaseY, so the
			// opening fall step forces a restart.
			if (base.transform.position.y < this.BaseY)
			{
				int num2 = hour * 3600;
				int num3 = minute * 60;
				int num4 = num2 + num3 + second;
				float num5 = this.DayHeight / 43200f;
				float num6 = num4 * num5;
				this.transform.position = new Vector3(this.LeftStartX, this.BaseY + num6, this.transform.position.z);
				this.FallSpeed = this.InitialFallSpeed;
				this.FallDamping = this.InitialFallDamping;
				this.DriftSpeed = this.InitialDriftSpeed;
				this.DriftGrowth = this.InitialDriftGrowth;
			}
			// Rising needs x at or beyond the limit and y at or below l. DriftSpeed grows about 5%
			// per step from 0.01, while x creeps right by DriftStep.
			if (base.transform.position.x >= num && base.transform.position.y <= l)
			{
				this.DriftSpeed *= this.DriftGrowth;
				this.DriftGrowth += this.DriftGrowthIncrement;
				Vector3 position2 = base.transform.position;
				position2.x += this.DriftStep;
				position2.y += this.DriftSpeed;
				base.transform.position = position2;
			}
			// At or within 0.0005 below l the sprite turns transparent. It is past the limit, so
			// it cannot fall again until Update restarts it.
			if (base.transform.position.y >= l - 0.0005)
			{
				base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
				return;
			}
		}
		else
		{
			// The same steps apply after noon, with the limit at 2.22 + 0.12 = 2.34.
			float num7 = this.RightStartX + this.XMargin;
			if (base.transform.position.y > l - this.HideOffset && base.transform.position.x < num7)
			{
				this.FallSpeed *= this.FallDamping;
				this.FallDamping -= this.DampingDecay;
				Vector3 position4 = base.transform.position;
				position4.x += this.HorizontalStep;
				position4.y -= this.FallSpeed;
				base.transform.position = position4;
			}
			if (base.transform.position.y < this.BaseY)
			{
				int num8 = (hour - 12) * 3600;
				int num9 = minute * 60;
				int num10 = num8 + num9 + second;
				float num11 = this.DayHeight / 43200f;
				float num12 = num10 * num11;
				this.transform.position = new Vector3(this.RightStartX, this.BaseY + num12, this.transform.position.z);
				this.FallSpeed = this.InitialFallSpeed;
				this.FallDamping = this.InitialFallDamping;
				this.DriftSpeed = this.InitialDriftSpeed;
				this.DriftGrowth = this.InitialDriftGrowth;
			}
			if (base.transform.position.x >= num7 && base.transform.position.y <= l)
			{
				this.DriftSpeed *= this.DriftGrowth;
				this.DriftGrowth += this.DriftGrowthIncrement;
				Vector3 position5 = base.transform.position;
				position5.x += this.DriftStep;
				position5.y += this.DriftSpeed;
				base.transform.position = position5;
			}
			if (base.transform.position.y >= l - 0.0005)
			{
				base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			}
		}
	}

	private float LeftStartX = -1.91f;

	private float RightStartX = 2.22f;

	private float DayHeight = 5.185f;

	/// <summary>
	/// The level at midnight and noon, and the floor for restarts.
	/// </summary>
	private float BaseY = -2.08f;

	/// <summary>
	/// The changing fields are copied back from their Initial twins on every restart.
	/// </summary>
	private float FallSpeed = 0.04f;

	private float InitialFallSpeed = 0.04f;

	private float FallDamping = 0.965f;

	private float InitialFallDamping = 0.965f;

	private float DriftSpeed = 0.01f;

	private float InitialDriftSpeed = 0.01f;

	private float DriftGrowth = 1.05f;

	private float InitialDriftGrowth = 1.05f;

	/// <summary>
	/// Subtracted from FallDamping after each fall step.
	/// </summary>
	private float DampingDecay = 0.015f;

	private float DriftGrowthIncrement = 1.5E-07f;

	/// <summary>
	/// A fall that reaches this far below l stops before the x limit.
	/// </summary>
	private float HideOffset = 0.4f;

	private float XMargin = 0.12f;

	private float HorizontalStep = 0.0025f;

	private float DriftStep = 1E-05f;
}
