/*
 * Opens wnd_update on the first unzip progress report, updates its text and bar on each report,
 * and hides it on Close.
 */
using System;
using UnityEngine;

/// <summary>
/// 解压进度显示创建和销毁
/// </summary>
public class GameEnterProgress
{
    public GameEnterProgress()
    {

    }

    public static void Show(int curr, int total)
    {
        if (! wnd_update.Single.IsVisible)
            wnd_update.Single.Show();
        float progress = (float)curr / total;
        // Scales the total unzip size by progress and floors to two decimals: 3 of 4 with a total
        // of 12.345 gives 9.25875, shown as 9.25.
        float currsize = Mathf.Floor(Boot.mTotalUnZipSize * progress * 100) / 100;
        wnd_update.Single.SetJD(WordConfig.GetText(27, currsize, Boot.mTotalUnZipSize), progress);
    }

    public static void Close()
    {
        if (wnd_update.Single.IsVisible)
            wnd_update.Single.Hide();
    }
}
