/*
 * Base for timeline keys, each with a StartTime, a len, a type tag and an isCalld flag that Reset
 * clears. The static Cut trims an eased key at endTime; DP_TweenFuncs supplies its linear,
 * accelerating and decelerating curves, and each curve clamps t at 1.
 */
using UnityEngine;
using System;

public abstract class DP_Key {
	public float len;//clip长度
	public float StartTime;//发射时间
	public abstract DPKeyType KeyType { get; }
	public bool isCalld;
	public abstract void Cut(float endTime);

	public void Reset() {
		isCalld = false;
	}


	/// <summary>
	/// Example: StartTime 2, len 4, fromV 0, toV 10, linear, endTime 3 gives elapsed 1, t 0.25, toV
	/// 2.5 and len 1. An endTime past the end changes nothing, while one before the start sets toV
	/// to fromV and len to 0.
	/// </summary>
	public static void Cut(float endTime, float StartTime, ref float len, MakingUpFunc makingUpFunc, float fromV, ref float toV) {
		var ncurrTime = endTime - StartTime;
		if (ncurrTime < 0f) {
			ncurrTime = 0f;
		} else if (ncurrTime > len) {
			return;
		}
		// This branch also keeps a zero len from ever being a divisor.
		if (ncurrTime == 0f) { toV = fromV;  }
		else {
			float t = ncurrTime / len;

			switch (makingUpFunc) {
				case MakingUpFunc.Linear: toV = DP_TweenFuncs.Tween_Linear_Float(fromV, toV, t); break;
				case MakingUpFunc.Acceleration: toV = DP_TweenFuncs.Tween_Accelerated_Float(fromV, toV, t); break;
				// Any curve value other than Linear or Acceleration decelerates.
				default: toV = DP_TweenFuncs.Tween_Deceleration_Float(fromV, toV, t); break;
			}
		}
		len = ncurrTime;
	}
}

public class DP_TweenFuncs {
	/// <summary>
	/// Time acceleration basic formula:  startV + (endV-startV) * t * t;
	/// </summary>
	public static float Tween_Accelerated_Float(float startV, float endV, float t) {
		if (t > 1) {
			t = 1;
		}

		return startV + (endV - startV) * (float)Math.Pow(t, 2);
	}

	/// <summary>
	/// Time deceleration basic formula:  startV + (endV-startV) * sqrt(t);
	/// </summary>
	public static float Tween_Deceleration_Float(float startV, float endV, float t) {
		if (t > 1) {
			t = 1;
		}

		return startV + (endV - startV) * (float)Math.Sqrt(t);
	}

	/// <summary>
	/// Time linear basic formula:  startV + (endV-startV) * t;
	/// </summary>
	public static float Tween_Linear_Float(float startV, float endV, float t) {
		if (t > 1) {
			t = 1;
		}

		return startV + (endV - startV) * t;
	}
}
