// Stand-in for the DetectTouchMovement script: how far the line between the first two touches turned since the last frame.
using System;
using UnityEngine;

public class DetectTouchMovement
{
	public static float turnAngleDelta;

	public static void Calculate()
	{
		turnAngleDelta = 0;
		if (Input.touchCount < 2)
			return;
		Touch a = Input.GetTouch(0), b = Input.GetTouch(1);
		float turn = Angle(a.position, b.position) - Angle(a.position - a.deltaPosition, b.position - b.deltaPosition);
		turnAngleDelta = turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn;
	}

	static float Angle(Vector2 from, Vector2 to) => (float)(Math.Atan2(to.y - from.y, to.x - from.x) * 180 / Math.PI);
}
