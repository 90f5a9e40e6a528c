/*
 * Each frame, shows the sprite fully opaque during local hours 0 to 11 and fully transparent from
 * noon on.
 */
using System;
using UnityEngine;

public class SunsetFader : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		int hour = DateTime.Now.Hour;
		if (hour < 12)
		{
			base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}
		if (hour > 11)
		{
			base.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		}
	}
}
