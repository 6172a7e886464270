/*
 * A lazily created singleton holding a logging stub for game evaluation and a setter that applies
 * a graphics quality level passed in as text.
 */
using UnityEngine;
using System;
using YQ2Common;
public class YQ2EvaluateIntfs
{
	public YQ2EvaluateIntfs()
	{
	}

    private static YQ2EvaluateIntfs single = null;
    public static YQ2EvaluateIntfs Single
    {
        get
        {
            if (single == null)
                single = MemoryManage.Create<YQ2EvaluateIntfs>(new YQ2EvaluateIntfs());
            return single;
        }
    }

    public void ToEvaluateUsGame()
    {
        Debug.Log("评价游戏 调用的接口");
    }

    //设置画面质量
    public void SetQuality(string quality)
    {
        // The text must be a decimal index into QualitySettings.names. Non-numeric text throws
        // here, and an out-of-range index throws at the array access below.
        int iQuality = int.Parse(quality);

        string[] strs = QualitySettings.names;

        Debug.Log("画面质量编号:" + (iQuality) + "名字:" + (strs[iQuality]));
        if (!string.IsNullOrEmpty(strs[iQuality]))
        {
            QualitySettings.SetQualityLevel(iQuality);
        }
        else
        {
            Debug.LogError("画质质量参数有误");
        }
    }
}
