/*
 * Registered scene data plus a visibility flag.
 */
using UnityEngine;

public class YQSenceInfo : YQSenceData {
	// 是否是可见的
	public bool IsVisible;

	public YQSenceInfo(YQSenceData _Temp):base(_Temp)
	{
	}
}
