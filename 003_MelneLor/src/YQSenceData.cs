/*
 * Holds a scene name and its dependency packet names, taken from a table row or copied from
 * another instance.
 */
using UnityEngine;
using System;

// 场景信息
public class YQSenceData {
	public YQSenceData(YQSenceData _Temp){
		Name = _Temp.Name;
		DependPackets = _Temp.DependPackets;
	}

	public YQSenceData(ITabReader reader, int row){
		this.Name = reader.GetS (0, row);
		var ss = reader.GetS (1, row);
		ss = ss.Trim ();
		if (string.IsNullOrEmpty (ss)) {
			this.DependPackets = null;
		}else{
			// Column 1 holds a semicolon-separated list; a blank cell gives null rather than an
			// empty array.
			this.DependPackets = ss.Split(';');
		}
	}

	// 场景名
	public string Name;
	// 场景依赖
	public string[] DependPackets;
}
