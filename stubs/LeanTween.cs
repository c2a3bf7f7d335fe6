// Stand-in for the LeanTween plugin: moves an LTRect to a point over game time, with its ease.
using System;
using UnityEngine;

public enum LeanTweenType { linear, easeOutExpo }

public class LTRect
{
	internal Vector2 from, to;
	internal float began, time;
	internal LeanTweenType ease;
	readonly float width, height;

	public LTRect(float x, float y, float width, float height)
	{
		from = to = new Vector2(x, y);
		this.width = width;
		this.height = height;
	}

	public Rect rect
	{
		get
		{
			float t = time <= 0 ? 1 : Mathf.Clamp((Time.time - began) / time, 0, 1);
			if (ease == LeanTweenType.easeOutExpo && t < 1)
				t = 1 - (float)Math.Pow(2, -10 * t);
			return new Rect(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, width, height);
		}
	}
}

public class LeanTween
{
	// optional: pairs of a name and a value; "ease" takes a LeanTweenType.
	public static void move(LTRect ltRect, Vector2 to, float time, object[] optional)
	{
		Rect now = ltRect.rect;
		ltRect.from = new Vector2(now.x, now.y);
		ltRect.to = to;
		ltRect.began = Time.time;
		ltRect.time = time;
		int ease = Array.IndexOf(optional, "ease");
		ltRect.ease = ease >= 0 ? (LeanTweenType)optional[ease + 1] : LeanTweenType.linear;
	}

	public static bool isTweening(LTRect ltRect) => Time.time < ltRect.began + ltRect.time;
}
