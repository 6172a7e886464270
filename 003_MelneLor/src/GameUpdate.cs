/*
 * Runs the game's startup hot update. It checks the installed app version and a stored resource
 * version against a remote VersionConfig, builds the local and remote file manifests, downloads
 * the files that differ, writes them through FileSystem and records what landed. AutoUpdate is a
 * coroutine state machine whose step lives in the static mCurrStep. It calls the manifest loaders
 * and BuildDownloadList, then downloads either per file through VFile and CFileDownload or, for
 * pack_ab entries, through the ranged-HTTP archive reader ClsABHttpDownLoad. A successful write
 * ends in SetLocalVFiles, which updates mLocalVFiles and rewrites pack_version.txt, the JSON
 * manifest that BuildLocalVFiles reads on the next run. Failures collect in mDownloadFailed and
 * mWriteFailed, and the player is asked through wnd_MsgBox whether to retry or quit; all of this
 * state is static and shared.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using QKSDK;
using System;

#region 测试

public static class GameUpdate
{
    /// <summary>
    /// Assigned by AutoUpdate from its argument before any step runs. The helpers read URLs and
    /// versions from it, so they must not be called before AutoUpdate has set it.
    /// </summary>
    static VersionConfig mUpdateConfig;//全局版本更新配置。
    public static int mTailSize = 20;   //热更文件尾小

    /// <summary>
    /// Reset when the DownloadFiles step begins. Elapsed-time logs read it, including the finish
    /// log written by the archive downloader.
    /// </summary>
    public static System.DateTime DownBeginTime = System.DateTime.Now;
    /// <summary>
    /// Seconds taken by the first download pass, measured from DownBeginTime once mDownloadList has
    /// drained.
    /// </summary>
    public static float TotalSec = 0;
    /// <summary>
    /// Cached JSON form of mLocalVFiles, grouped as parent to name to version. It stays null until
    /// SaveLocalVersionFile first builds it.
    /// </summary>
    private static QK_JsonValue_Map localTempMap = null;
    /// <summary>
    /// Lock object held by SetLocalVFiles, so that changes to mLocalVFiles and the rewrite of
    /// pack_version.txt happen one caller at a time.
    /// </summary>
    public static object testObj = new object();

    /// <summary>
    /// Bytes counted toward the progress bar. VFile.OnProgress adjusts it by the change in each
    /// file's estimate, and OnABProgress adds raw byte counts read from the archive stream.
    /// </summary>
    private static long mDownloadSize = 0; //全局下载大小。
    /// <summary>
    /// Set by BuildDownloadList to the sum of Size over the non-pack_ab files that need
    /// downloading. A value of zero makes AutoUpdate end without downloading.
    /// </summary>
    private static long mTotalSize = 0; //总下载大小。
    private static UpdateStep mCurrStep = UpdateStep.None;  //当前步骤。

    private static System.Action<string, float> mProgress = null;   //进度回调。

    /// <summary>
    /// Files with a download in flight. VFile.OnFinish removes each entry whether it succeeded or
    /// failed, so a Count of zero is the signal that a download pass is over.
    /// </summary>
    private static List<VFile> mDownloadList = new List<VFile>();   //需要下载的文件列表。
    /// <summary>
    /// Changed pack_ab entries. The DownloadFiles step uses only element 0, as the archive URL and
    /// as the entry it records locally afterwards.
    /// </summary>
    private static List<VFile> mDownloadABList = new List<VFile>();     //需要下载的ab文件列表。
    /// <summary>
    /// Keyed by VFile.Name rather than SubPath. The archive reader matches archive entry names
    /// against these keys. A second file with the same name in another parent is logged and not
    /// added.
    /// </summary>
    private static Dictionary<string, VFile> mDownloadDict = new Dictionary<string, VFile>(); //需要下载的字典字符串文件列表。
    /// <summary>
    /// Files that must be fetched again. OnFinish, the tail checks in SaveVFile and the path check
    /// in WriteFile all add to it.
    /// </summary>
    private static List<VFile> mDownloadFailed = new List<VFile>(); //下载失败文件列表。
    /// <summary>
    /// Downloaded bytes whose write to disk failed, kept per file so that ReWriteFiles can retry
    /// the write without touching the network.
    /// </summary>
    private static Dictionary<VFile, byte[]> mWriteFailed = new Dictionary<VFile, byte[]>(); //下载失败文件列表。

    /// <summary>
    /// Keyed by SubPath, for example "pack_res/ui/a.png". It holds what is on disk now and is the
    /// source SaveLocalVersionFile serialises.
    /// </summary>
    private static Dictionary<string, VFile> mLocalVFiles = new Dictionary<string, VFile>();    //本地文件信息。
    /// <summary>
    /// Keyed by SubPath and filled from the remote manifest by BuildRemoteVFiles. An empty
    /// dictionary after loading means the remote list could not be obtained.
    /// </summary>
    private static Dictionary<string, VFile> mRemoteVFiles = new Dictionary<string, VFile>();   //远端文件信息。

    //校验资源(每次应用开始时校验)。

    public static void CheckLocalResource()
    {
        if (QKSDK.SDKInstance.Adapter == null)
        {
            UnityEngine.Debug.LogError("SDKInstance.Adapter is null,Please import QKSDK");
        }
        // Compares the SDK app version with the one stored when resources were last prepared. On a
        // mismatch it deletes the local manifest and the pack_res and pack_script folders, stores
        // the new app version and empties the resource version. CheckResouceUpdate then resets
        // that version to "1", so every changed file is fetched again.
        string cur = QKSDK.SDKInstance.Adapter.Version;
        if (!cur.Equals(LocalResourceApplicationVersion))
        {
        try
        {
            FileSystem.DeleteFile("pack_version.txt");            
            FileSystem.DeleteFolder("pack_res");
            FileSystem.DeleteFolder("pack_script");
	}
        catch (Exception e)
        {
            // A failed deletion is only logged. The stored versions below are still updated.
            UnityEngine.Debug.LogErrorFormat("移除本地的动态资源{0}", e.ToString());
        }
        LocalResourceApplicationVersion = cur;
        LocalResourceVersion = string.Empty;
    }
    }

    //卸载旧资源(同版本切换账号或从非平台来使用)。
    public static void DeleteLoacalResource()
    {
        // Wipes the same data as CheckLocalResource without checking any version. The resource
        // version is cleared before the deletions, so the next check starts from "1" even if a
        // deletion throws.
        try
        {
            LocalResourceVersion = string.Empty;
            FileSystem.DeleteFile("pack_version.txt");            
            FileSystem.DeleteFolder("pack_res");
            FileSystem.DeleteFolder("pack_script");
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogErrorFormat("移除本地的动态资源{0}", e.ToString());
        }      
    }

    /// <summary>
    /// 获取远程资源（外部调用）
    /// </summary>
    public static IEnumerator AutoUpdate(VersionConfig remoteConfig, System.Action<string, float> progress)
    {
        // This progress report runs before mProgress is assigned. On a first call it goes nowhere,
        // and on later calls it goes to the callback from the previous run.
        UpdateProgress(WordConfig.GetText(8), 0.1f);
        mProgress = progress;
        mUpdateConfig = remoteConfig;
        // A StateCode of "0" ends the coroutine at once with no checks. Any other value starts the
        // machine at CheckAppUpdate.
        if (remoteConfig.StateCode != "0")
        {
            mCurrStep = UpdateStep.CheckAppUpdate; //服务器维护状态配置为非0时检查应用版本更新。
        }
        else
        {
            yield break;
        }
        // Each pass of the loop runs one step. Steps that need the player yield inside until a
        // message box answers, and every path that finishes the update also ends with yield break.
        while (mCurrStep != UpdateStep.Success)
        {
            switch (mCurrStep)
            {
                case UpdateStep.CheckAppUpdate:
                    // An app version that differs from the remote LatestVersion prompts the player
                    // and then quits. No resource update takes place in that case.
                    if (CheckApplicationUpdate())	//检查应用版本信息。
                    {
                        IEnumerator suspensDownLoad = TipApplicationUpdate();
                        while (suspensDownLoad.MoveNext())
                        {
                            yield return null;
                        }                        
                        Application.Quit();
                        yield break;
                    }
                    else
                    {
                        mCurrStep = UpdateStep.CheckResourceUpdate;
                    }
                    break;
                case UpdateStep.CheckResourceUpdate:    //检查资源版本信息。
                    // False means the stored PacketVersion already matches the remote one, so the
                    // coroutine ends. The event with Type "1" is sent only when an update will
                    // actually be attempted.
                    if (CheckResouceUpdate())
                    {
                        QKSDK.SDKCommand.GamePointMarkEvent.AddParam("Type", "1").Send();
                        mCurrStep = UpdateStep.LoadLocalVersionList;
                    }
                    else
                    {
                        yield break;
                    }
                    break;
                case UpdateStep.LoadLocalVersionList:   //加载本地版本文件列表。
                    {					
                        IEnumerator cor1 = BuildLocalVFiles();
                        while (cor1.MoveNext()) yield return null;
                        // An empty result means neither the saved JSON manifest nor the packaged
                        // fallback produced any entries. The step is left unchanged, so after the
                        // tip (unless result 1 quits) the next pass reloads the local list.
                        if (mLocalVFiles.Count == 0)
                        {
                            IEnumerator suspensDownLoad = TipLoadVFileFailed();
                            while (suspensDownLoad.MoveNext())
                            {
                                yield return null;
                            }                            
                            yield return null;
                        }
                        else
                        {
                            mCurrStep = UpdateStep.LoadRemoteVersionList;
                        }
                    }
                    break;
                case UpdateStep.LoadRemoteVersionList:	//加载远端版本文件列表。
                    {
                        IEnumerator cor2 = LoadRemoteVFileList();
                        while (cor2.MoveNext()) yield return null;
                        // Same retry pattern as the local list: the step stays
                        // LoadRemoteVersionList until a download yields entries or the player
                        // quits from the tip.
                        if (mRemoteVFiles.Count == 0)
                        {
                            IEnumerator suspensDownLoad = TipLoadVFileFailed();
                            while (suspensDownLoad.MoveNext())
                            {
                                yield return null;
                            }                            
                        }
                        else
                        {
                            mCurrStep = UpdateStep.CheckNetWorkState;
                        }
                    }
                    break;
                case UpdateStep.CheckNetWorkState:      //检查本地文件和远端文件的差异，并提示玩家开始下载文件。
                    {
                        // Recomputes mDownloadList and mTotalSize from the two manifests. Because
                        // pack_ab entries add nothing to mTotalSize, changes that touch only
                        // pack_ab entries end the update here.
                        BuildDownloadList();
                        if (mTotalSize == 0)
                        {
                            CLog.Log("没有需要下载的资源");
                            yield break;
                        }

                        // An IsShowDLMsgBox value of "1" asks the player first. Result 1 quits,
                        // and any other answer continues to the network check.
                        if (mUpdateConfig.IsShowDLMsgBox == "1")  //根据配置决定是否需要提示下载资源。
                        {
                            string text = WordConfig.GetText(29, mTotalSize);
                            int msgBoxResult = -1;
                            wnd_MsgBox.Single.SetTitle(WordConfig.GetText(28));
                            wnd_MsgBox.Single.ShowMsgBox(text, WordConfig.GetText(3), WordConfig.GetText(30),
                                (int r) => { msgBoxResult = r; });
                            while (msgBoxResult == -1)
                                yield return null;
                            if (msgBoxResult == 1)
                            {
                                //游戏退出。
                                Application.Quit();
                                yield break;
                            }
                        }

                        //手机网络下也提示资源大小。
                        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                        {
                            IEnumerator suspensDownLoad = TipMobileNetwork();
                            while (suspensDownLoad.MoveNext())
                            {
                                yield return null;
                            }
                        }
                        else
                        {
                            mCurrStep = UpdateStep.DownloadFiles;

                            // The failure collections are emptied here so that the download pass
                            // counts only its own failures.
                            mDownloadFailed.Clear();
                            mWriteFailed.Clear();
                        }
                    }
                    break;
                case UpdateStep.DownloadFiles:  //下载本次更新需要的文件。
                    {
                        DownBeginTime = System.DateTime.Now;
                        CLog.Log("热更需要下载个数(mDownloadList)：" + mDownloadList.Count + " " + mDownloadABList.Count);
                        //AB下载.
                        if (mDownloadABList.Count > 0 && !ServerList.Single.IsCloseABDown)
                        {
                            ClsThreadWriter.Single.IsRun = true;
                            ClsABDLManager.Single.Start(mUpdateConfig.ResourceUrl + "/" + mDownloadABList[0].SubPath, mDownloadABList[0], mDownloadDict);
                            while (ClsThreadWriter.Single.IsFinish == false)
                            {
                                yield return null;
                            }
                            SetLocalVFiles(mDownloadABList[0], true);
                            ClsABDLManager.Single.Close();
                        }
                        CLog.LogErrorFormat("mDownloadABList finish  == 0{0} {1}", (System.DateTime.Now - DownBeginTime).TotalSeconds, mDownloadList.Count);
                        // OnFinish removes entries from mDownloadList while downloads are running,
                        // so the loop walks a copy to stay unaffected by those removals.
                        List<VFile> downList = new List<VFile>(mDownloadList);
                        for (int i = 0; i < downList.Count; i++)
                        {
                            downList[i].DownFrom(mUpdateConfig.ResourceUrl);
                        }                        
                        // Waits until every started download has called OnFinish, which empties
                        // mDownloadList.
                        while (mDownloadList.Count > 0)
                        {
                            yield return null;
                        }
                        TimeSpan span = DateTime.Now - DownBeginTime;
                        TotalSec = (float)span.TotalSeconds;
                        CLog.LogError("TotalSec " + TotalSec);
                        // Download failures are handled before write failures. Only when both are
                        // empty is PacketVersion stored, which makes the next CheckResouceUpdate
                        // report no update.
                        if (mDownloadFailed.Count > 0)
                        {
                            CLog.LogError("热更下载失败个数(mDownloadFailed)：" + mDownloadFailed.Count);
                            mCurrStep = UpdateStep.ReDownloadFiles;
                        }
                        else if (mWriteFailed.Count > 0)
                        {
                            CLog.Log("热更下载失败个数(mWriteFailed)：" + mWriteFailed.Count);
                            mCurrStep = UpdateStep.ReWriteFiles;
                        }
                        else
                        {						
                            LocalResourceVersion = mUpdateConfig.PacketVersion;
                            CLog.Log("热更完成 " + LocalResourceVersion);
                            QKSDK.SDKCommand.GamePointMarkEvent.AddParam("Type", "2").Send();
                            mCurrStep = UpdateStep.Success;
                            yield break;
                        }
                    }
                    break;
                case UpdateStep.ReDownloadFiles:    //重新下载失败文件。
                    {                        
                        if (mDownloadList.Count != 0)
                        {
                            CLog.LogError("ReDownloadFiles mDownloadList.Count != 0");
                        }
                        // Moves the failed files back into the work list and fetches them from
                        // StandlyResourceUrl. mDownloadFailed is cleared first so it collects only
                        // this pass's failures.
                        mDownloadList.AddRange(mDownloadFailed);
                        mDownloadFailed.Clear();
                        CLog.Log("热更：备用地址下载的文件个数：" + mDownloadList.Count);
                        List<VFile> downList = new List<VFile>(mDownloadList);
                        for (int i = 0; i < downList.Count; i++)
                        {
                            downList[i].DownFrom(mUpdateConfig.StandlyResourceUrl);
                        }
                        while (mDownloadList.Count > 0)
                        {
                            yield return null;
                        }
                        // A second download failure goes to the player prompt in ReDownOrWrite
                        // instead of looping back here.
                        if (mDownloadFailed.Count > 0)
                        {
                            CLog.Log("备用地址热更下载失败个数：" + mDownloadFailed.Count);
                            mCurrStep = UpdateStep.ReDownOrWrite;
                        }
                        else if (mWriteFailed.Count > 0)
                        {
                            CLog.Log("热更下载失败个数(mWriteFailed)：" + mWriteFailed.Count);
                            mCurrStep = UpdateStep.ReWriteFiles;
                        }
                        else
                        {
                            LocalResourceVersion = mUpdateConfig.PacketVersion;
                            CLog.Log("热更完成 " + LocalResourceVersion);
                            QKSDK.SDKCommand.GamePointMarkEvent.AddParam("Type", "2").Send();
                            mCurrStep = UpdateStep.Success;
                            yield break;
                        }
                    }
                    break;
                case UpdateStep.ReWriteFiles:
                    {
                        if (mWriteFailed.Count > 0)
                        {
                            CLog.Log("热更：下载失败的文件个数：" + mDownloadList.Count);
                            // Walks a copy of the keys because successful writes are removed from
                            // mWriteFailed inside the loop. Each retry writes the bytes kept from
                            // the download.
                            List<VFile> downList = new List<VFile>(mWriteFailed.Keys);
                            for (int i = 0; i < downList.Count; i++)
                            {
                                bool isSuccess = WriteVFile(downList[i], mWriteFailed[downList[i]]);
                                if (isSuccess)
                                {
                                    mWriteFailed.Remove(downList[i]);
                                }
                            }
                            // Files that still fail to write send the machine to the player
                            // prompt. Otherwise the update is finished and PacketVersion is
                            // stored.
                            if (mWriteFailed.Count > 0)
                            {
                                CLog.Log("再次写入失败的文件个数：" + mWriteFailed.Count);
                                mCurrStep = UpdateStep.ReDownOrWrite;
                            }
                            else
                            {
                                LocalResourceVersion = mUpdateConfig.PacketVersion;
                                CLog.Log("热更完成 " + LocalResourceVersion);
                                QKSDK.SDKCommand.GamePointMarkEvent.AddParam("Type", "2").Send();
                                mCurrStep = UpdateStep.Success;
                                yield break;
                            }
                        }
                        else
                        {							
                            // Reached when no write failures remain, so this step records
                            // completion just as a clean download pass does.
                            LocalResourceVersion = mUpdateConfig.PacketVersion;
                            CLog.Log("热更完成 " + LocalResourceVersion);
                            QKSDK.SDKCommand.GamePointMarkEvent.AddParam("Type", "2").Send();
                            mCurrStep = UpdateStep.Success;
                            yield break;
                        }
                        break;
                    }
                case UpdateStep.ReDownOrWrite: //下载,写入失败提示.
                    {
                        int msgBoxResult = -1;
                        // The retry target defaults to Failed and is then chosen by which list is
                        // non-empty, with download failures taking priority. Result 2 retries that
                        // step and result 1 goes to Failed. Any other result leaves the step as it
                        // is, so the prompt is shown again.
                        UpdateStep codeStep = UpdateStep.Failed;
                        string errMsg = WordConfig.GetText(9);
                        if (mDownloadFailed.Count > 0)
                        {
                            errMsg = WordConfig.GetText(10, mDownloadFailed.Count, mWriteFailed.Count);
                            codeStep = UpdateStep.ReDownloadFiles;
                        }
                        else if (mWriteFailed.Count > 0)
                        {
                            errMsg = WordConfig.GetText(11, mDownloadFailed.Count, mWriteFailed.Count);
                            codeStep = UpdateStep.ReWriteFiles;
                        }
                        msgBoxResult = -1;
                        wnd_MsgBox.Single.SetTitle(WordConfig.GetText(12));
                        wnd_MsgBox.Single.ShowMsgBox(errMsg, WordConfig.GetText(13), WordConfig.GetText(14),
                            (int r) => { msgBoxResult = r; });
                        while (msgBoxResult == -1)
                        {
                            yield return null;
                        }

                        if (msgBoxResult == 2)
                        {
                            mCurrStep = codeStep;
                        }
                        else if (msgBoxResult == 1)
                        {                            
                            mCurrStep = UpdateStep.Failed;
                        }
                    }
                    break;
                case UpdateStep.Failed:
                    {
                        // Final prompt. Result 2 quits the application. Result 1 ends the
                        // coroutine without storing PacketVersion, so the next run starts the
                        // update check again.
                        int msgBoxResult = -1;
                        string errMsg = WordConfig.GetText(9);
                        if (mDownloadFailed.Count > 0)
                        {
                            errMsg = WordConfig.GetText(10, mDownloadFailed.Count, mWriteFailed.Count);
                        }
                        else if (mWriteFailed.Count > 0)
                        {
                            errMsg = WordConfig.GetText(11, mDownloadFailed.Count, mWriteFailed.Count);
                        }
                        msgBoxResult = -1;
                        wnd_MsgBox.Single.SetTitle(WordConfig.GetText(12));
                        wnd_MsgBox.Single.ShowMsgBox(errMsg, WordConfig.GetText(15), WordConfig.GetText(4),
                            (int r) => { msgBoxResult = r; });
                        while (msgBoxResult == -1)
                        {
                            yield return null;
                        }

                        if (msgBoxResult == 2)
                        {
                            //游戏退出。							
                            Application.Quit();
                            yield break;
                        }
                        else if (msgBoxResult == 1)
                        {
                            yield break;
                        }
                    }
                    break;
                case UpdateStep.Success:
                    CLog.Log("热更完成LCX: ");
                    break;
                default:
                    break;
            }
        }
        yield break;
    }

    static IEnumerator LoadRemoteVFileList()
    {
        // Clears the remote manifest and downloads the compressed pack_version.zip from
        // ResourceUrl. loadFinish is set whether or not a response arrived, so the wait always
        // ends. A null response leaves mRemoteVFiles empty, which AutoUpdate treats as a failure.
        mRemoteVFiles.Clear();
        bool loadFinish = false;
        string url = string.Format("{0}/pack_version.zip", mUpdateConfig.ResourceUrl);
        CFileDownload.Start(url, (WWW www) =>
            {
                if (www != null)
                {
                    BuildRemoteVFiles(www);
                }
                loadFinish = true;
            }, (float p) => { UpdateProgress(WordConfig.GetText(16), p); }, false);
        while (!loadFinish)
            yield return null;
    }

    //热更相关。
    static bool CheckResouceUpdate()
    {
        UpdateProgress(WordConfig.GetText(17), 0.3f);
        // An empty stored resource version is first saved as "1". For example, with a remote
        // PacketVersion of "5" and nothing stored, "1" is saved and the method returns true. The
        // comparison is a plain string equality test.
        string newVersion = LocalResourceVersion;
        if (string.IsNullOrEmpty(newVersion))
        {
            LocalResourceVersion = "1";
            newVersion = "1";
        }
        CLog.Log("热更版本号 远端：" + mUpdateConfig.PacketVersion + " 本地：" + newVersion);		
        return !mUpdateConfig.PacketVersion.Equals(newVersion);	
    }

    static IEnumerator TipApplicationUpdate()
    {        
        int result = -1;
        wnd_MsgBox.Single.SetTitle(WordConfig.GetText(18));
        string localVersion = QKSDK.SDKInstance.Adapter.Version;
        string remoteVersion = mUpdateConfig.LatestVersion;
        // Shows the remote and installed versions. Result 2 opens AppDownloadUrl. Whatever the
        // answer, 20 frames are allowed to pass and then the application quits.
        wnd_MsgBox.Single.ShowMsgBox(WordConfig.GetText(19, remoteVersion, localVersion), WordConfig.GetText(4), WordConfig.GetText(20), (int r) => { result = r; });
        while (result == -1)
        {
            yield return null;
        }
        if (result == 2)
        {
            Application.OpenURL(mUpdateConfig.AppDownloadUrl);
        }
        for (int i = 0; i < 20; i++)
        {
            yield return null;
        }
        Application.Quit();     
        yield break;

    }

    static IEnumerator TipLoadVFileFailed()
    {
        int result = -1;
        wnd_MsgBox.Single.SetTitle(WordConfig.GetText(18));
        // Result 1 quits. Any other answer simply returns, and the calling step then repeats its
        // load.
        wnd_MsgBox.Single.ShowMsgBox(WordConfig.GetText(21), WordConfig.GetText(3), WordConfig.GetText(7), (int r) => { result = r; });
        while (result == -1)
        {
            yield return null;
        }
        if (result == 1)
        {
            Application.Quit();
        }
    }

    static IEnumerator TipMobileNetwork()
    {
        int msgBoxResult = -1;
        wnd_MsgBox.Single.SetTitle(WordConfig.GetText(18));
        // The size is shown in megabytes with one decimal place. For example, an mTotalSize of
        // 5,242,880 is shown as "5.0".
        wnd_MsgBox.Single.ShowMsgBox(WordConfig.GetText(22, (mTotalSize / (1024f * 1024f)).ToString("#0.0")), WordConfig.GetText(3), WordConfig.GetText(23), (int r) => { msgBoxResult = r; });
        while (msgBoxResult == -1)
            yield return null;

        if (msgBoxResult == 1)
        {
            //游戏退出。
            Application.Quit();
        }
        // Only result 2 advances the machine. Any other result leaves mCurrStep unchanged, so the
        // caller re-runs CheckNetWorkState.
        if (msgBoxResult == 2)
        {
            mCurrStep = UpdateStep.DownloadFiles;
        }
    }

    static bool CheckApplicationUpdate()
    {
        UpdateProgress(WordConfig.GetText(24), 0.2f);
        string localVersion = QKSDK.SDKInstance.Adapter.Version;
        string remoteVersion = mUpdateConfig.LatestVersion;
        int localVersionNumber = 0;
        int remoteVersionNumber = 0;
        // Turns a dotted version into one integer by replacing each dot with a zero. For example,
        // "1.2.3" becomes 10203. If either version fails to parse, the method returns false and no
        // app update is reported. Any difference in value, higher or lower, counts as an update.
        if (!int.TryParse(localVersion.Replace(".", "0"), out localVersionNumber))
        {
            CLog.LogErrorFormat("版本更新检测失败,无法解析本地的版本号,Local:{0} Remote:{1}", localVersion, remoteVersion);
            return false;
        }
        if (!int.TryParse(remoteVersion.Replace(".", "0"), out remoteVersionNumber))
        {
            CLog.LogErrorFormat("版本更新检测失败,无法解析远程的版本号,Local:{0} Remote:{1}", localVersion, remoteVersion);
            return false;
        }
        return (localVersionNumber != remoteVersionNumber);
    }
    /// <summary>
    /// Called by the archive reader with the number of bytes it read, then the progress bar is
    /// refreshed.
    /// </summary>
    public static void OnABProgress(int downSize)
    {
        mDownloadSize += downSize;
        UpdateDownloadProgress();
    }
    static void UpdateProgress(string name, float progress)
    {
        // Does nothing when no callback has been supplied.
        if (mProgress != null)
        {
            mProgress(name, progress);
        }
    }
    static void BuildRemoteVFiles(WWW www)
    {
        // A manifest under 5000 bytes is only logged. The code still decompresses it and parses
        // the result.
        int remotelen = www.bytes.Length;
        CLog.Log("版本信息文件大小：" + remotelen);
        if (remotelen < 5000)
        {
            CLog.LogError("远程详细版本信息下载获取失败");
        }

        // LZMA-decompresses the downloaded bytes, then FillVFiles parses them as the XML manifest
        // into mRemoteVFiles.
        byte[] buffer = MonoEX.LZMA.Decompress(www.bytes, 0);
        using (MemoryStream stream = new MemoryStream(buffer))
        {
            FillVFiles(mRemoteVFiles, stream);
        }
    }

    static IEnumerator BuildLocalVFiles()
    {
        mLocalVFiles.Clear();
        // The saved manifest is JSON of the form parent to name to version, for example
        // {"pack_res":{"a.png":"3"}}, as written by SaveLocalVersionFile. A parse failure is
        // logged and leaves the dictionary empty.
        byte[] buffer = FileSystem.ReadFile("pack_version.txt");
        if (buffer != null)
        {
            QK_JsonValue_Map map = new QK_JsonValue_Map();
            string json = System.Text.Encoding.UTF8.GetString(buffer);
            if (map.Parse(json))
            {
                foreach (KeyValuePair<string, QK_JsonValue> kvp in map)
                {
                    string parent = kvp.Key;
                    QK_JsonValue_Map _map = kvp.Value as QK_JsonValue_Map;
                    foreach (KeyValuePair<string, QK_JsonValue> _kvp in _map)
                    {
                        // Entries built from JSON carry no size. Size stays 0, and only the
                        // version is compared against the remote list.
                        VFile _vfile = new VFile(kvp.Key, _kvp.Key, (string)(_kvp.Value as QK_JsonValue_Str));
                        mLocalVFiles[_vfile.SubPath] = _vfile;
                    }
                }
            }
            else
            {
                Debug.LogFormat("解析版本文件失败:{0}", json);
            }
        }
        // Without a usable saved manifest, the code falls back to the XML manifest shipped in the
        // "rom_version" packet. It waits for the packet to be ready before reading its
        // "pack_version" entry.
        if (mLocalVFiles.Count == 0)
        {
            //读取初始ver，
            Packet packet = Packet.LoadPacket("rom_version");
            while (!packet.Ready)
            {
                yield return null;
            }

            using (MemoryStream stream = new MemoryStream(packet.LoadBytes("pack_version")))
            {
                FillVFiles(mLocalVFiles, stream);
            }
        }
    }

    static void BuildDownloadList()
    {
        // mDownloadList and mTotalSize are reset on each call. mDownloadDict and mDownloadABList
        // are only added to here.
        mTotalSize = 0;
        mDownloadList.Clear();
        foreach (KeyValuePair<string, VFile> kvp in mRemoteVFiles)
        {
            // A remote file is skipped when a local entry with the same SubPath has the same
            // version string. Every other file, whether new or changed, is queued.
            if (mLocalVFiles.ContainsKey(kvp.Key) && mLocalVFiles[kvp.Key].Version == kvp.Value.Version)
            {
                continue;
            }
            // Non-archive files go to the per-file list and count toward mTotalSize. pack_ab files
            // go only to the archive list. For example, two changed pack_res files of 1000 and 500
            // bytes give an mTotalSize of 1500.
            if (kvp.Value.Parent != "pack_ab")
            {
                mDownloadList.Add(kvp.Value);
                mTotalSize += kvp.Value.Size;
                if (!mDownloadDict.ContainsKey(kvp.Value.Name))
                {
                    mDownloadDict.Add(kvp.Value.Name, kvp.Value);
                }
                else
                {
                    CLog.LogError("mDownloadDict.Name already has " + kvp.Value.Name);
                }

            }
            else if (kvp.Value.Parent == "pack_ab")
            {
                mDownloadABList.Add(kvp.Value);
            }
        }
  
    }

    static void FillVFiles(Dictionary<string, VFile> dic, Stream stream)
    {
        try
        {
            // The manifest root must contain pack_res and pack_script nodes, while pack_ab is
            // optional. Each child node needs the attributes v, n and s. For example, n="ui/a.png"
            // under pack_res gives the SubPath "pack_res/ui/a.png".
            XmlDocument xml = new XmlDocument();
            xml.Load(stream);
            XmlElement root = xml.DocumentElement;
            XmlNode nodeRes = root.SelectSingleNode("pack_res");
            foreach (XmlNode node in nodeRes.ChildNodes)
            {
                VFile vfile = new VFile("pack_res", node);
                dic[vfile.SubPath] = vfile;
            }

            XmlNode nodeScripts = root.SelectSingleNode("pack_script");
            foreach (XmlNode node in nodeScripts.ChildNodes)
            {
                VFile vfile = new VFile("pack_script", node);
                dic[vfile.SubPath] = vfile;
            }

            XmlNode ab = root.SelectSingleNode("pack_ab");
            if (ab != null)
            {
                foreach (XmlNode node in ab.ChildNodes)
                {
                    VFile vfile = new VFile("pack_ab", node);
                    dic[vfile.SubPath] = vfile;
                }
            }
        }
        catch (Exception e)
        {
            // Any parse error, including a missing required node, empties the dictionary. Callers
            // read an empty dictionary as a failed load.
            CLog.LogException(e);
            dic.Clear();
        }
    }

    static void UpdateDownloadProgress()
    {
        // The ratio of bytes counted to mTotalSize, together with a label built from both values.
        // For example, 1,572,864 bytes of 3,145,728 gives 0.5 with "1.50M" and "3.00M".
        float progress = (float)mDownloadSize / (float)mTotalSize;
        string fileName = WordConfig.GetText(25, FormatFileSize(mDownloadSize), FormatFileSize(mTotalSize));
        UpdateProgress(fileName, progress);
    }

    static string FormatFileSize(long size)
    {
        string hex = string.Empty;
        double formatSize = 0d;

        // Uses 1024-based units with two decimals. For example, 3,145,728 becomes "3.00M", 1536
        // becomes "1.50KB" and 500 becomes "500B".
        if (size >= 1024 * 1024)
        {
            formatSize = (size / (1024.0 * 1024.0));
            return string.Format("{0}M", formatSize.ToString("f2"));
        }
        else if (size >= 1024)
        {
            formatSize = size / 1024.0;
            return string.Format("{0}KB", formatSize.ToString("f2"));
        }
        else
        {
            hex = "B";
            return string.Format("{0}{1}", size, hex);
        }
    }

    #region 保存本地版本信息。

    static void SaveLocalVersionFile(VFile v = null)
    {

        // The shown callers pass no argument, so this path runs: the whole JSON map is rebuilt
        // from mLocalVFiles, grouped by Parent, and then written to pack_version.txt, replacing
        // the file.
        if (localTempMap == null || v == null)
        {
            if (localTempMap == null)
            {
                localTempMap = new QK_JsonValue_Map();
            }
            localTempMap.Clear();
            foreach (KeyValuePair<string, VFile> vf in mLocalVFiles)
            {
                if (localTempMap[vf.Value.Parent] == null)
                {
                    localTempMap.addValue(vf.Value.Parent, new QK_JsonValue_Map());
                }
                QK_JsonValue_Map _map = localTempMap[vf.Value.Parent] as QK_JsonValue_Map;
                _map.addStrValue(vf.Value.Name, vf.Value.Version);
            }
        }
        else
        {
            if (localTempMap[v.Parent] == null)
            {
                localTempMap.addValue(v.Parent, new QK_JsonValue_Map());
            }
            QK_JsonValue_Map _map = localTempMap[v.Parent] as QK_JsonValue_Map;
            _map.Clear();
            _map.addStrValue(v.Name, v.Version);
        }
        byte[] buf = System.Text.Encoding.UTF8.GetBytes(localTempMap.ToString());
        FileSystem.WriteFile("pack_version.txt", buf);
    }
    /// <summary>
    /// Takes one extracted archive file, removes it from mDownloadList and writes it without the
    /// tail check. With isSaveV false, mLocalVFiles is still updated but pack_version.txt is not
    /// rewritten, so a caller can write many files and save the manifest once at the end.
    /// </summary>
    public static void AB_UpdateDownList(  ClsHttpDownFileInfo info,bool isSaveV = true)
    {
        if (info != null)
        {
            mDownloadList.Remove(info.HVFile);
            SaveVFile(info.HVFile, info.Buffers, true,isSaveV);
        }
        else {
            CLog.LogErrorFormat("AB_UpdateDownList info == null");
        }
        
    }
  
    public static void SaveVFile(VFile file, byte[] content, bool isHasVersion = true,bool isSaveV = true)
    {
        // Every caller shown here passes true, which writes the content as it is. The tail
        // validation below runs only when isHasVersion is false.
        if (isHasVersion)
        {
            WriteFile(file, content, isSaveV);
            return;
        }

        if (file == null)
        {
            CLog.LogError("SaveVFile failed file is null, content'length is " + (content == null ? 0 : content.Length));
            return;
        }
        // The last 20 bytes are a text trailer. The content before it must be exactly as long as
        // the trailer states. For example, 1020 bytes of content leave a body length of 1000.
        int hex = content.Length - 20;
        byte[] tail = MemoryManage.Create<byte[]>(new byte[20]);
        if (hex < 0)
        {
            CLog.LogError("SaveVFile failed file'length is  " + hex + " " + (file == null ? "file is null" : file.SubPath));
            mDownloadFailed.Add(file);
            return;
        }
        try
        {
            Buffer.BlockCopy(content, hex, tail, 0, 20);
        }
        catch (Exception e)
        {
            CLog.LogError("SaveVFile failed ex is " + e.ToString());
            mDownloadFailed.Add(file);
            return;
        }

        try
        {
            string tailinfo = System.Text.Encoding.Default.GetString(tail);
            string[] tailInfo = tailinfo.Split('#');
            if (tailInfo.Length < 3)
            {
                Debug.LogError("Update failed ：tailInfo.Length < 3  " + file.SubPath);
                mDownloadFailed.Add(file);
                return;
            }
            int tLength = int.Parse(tailInfo[2]);
            string fileVersion = file.Version;
            // The trailer must split on '#' into exactly three parts, the first equal to the
            // file's version and the third equal to the body length. A mismatch marks the file for
            // re-download. The full content, trailer included, is what gets written.
            if (tailInfo.Length != 3 || tailInfo[0] != fileVersion ||
                hex != tLength)
            {
                Debug.LogError("Update failed ：" + file.SubPath);
                mDownloadFailed.Add(file);
            }
            else
            {
                WriteFile(file, content,isSaveV);
            }
        }
        catch (Exception e)
        {
            CLog.LogError("SaveVFile failed ,err is " + e.ToString());
        }
    }

    static bool IsPathUnderParent(VFile file)
    {
        // Accepts only a non-empty relative Name with no ".." segment, splitting on both kinds of
        // slash. For example, "ui/a.png" passes, while "../a.png" and "ui\..\a.png" are rejected.
        string name = file.Name;
        if (string.IsNullOrEmpty(name) || Path.IsPathRooted(name))
        {
            return false;
        }
        foreach (string segment in name.Split('/', '\\'))
        {
            if (segment == "..")
            {
                return false;
            }
        }
        return true;
    }

    static void WriteFile(VFile file, byte[] content,bool isSaveV = true)
    {
        try
        {
            // A rejected path is treated as a download failure, so it comes back through
            // ReDownloadFiles and then reaches the player prompt.
            if (!IsPathUnderParent(file))
            {
                CLog.LogError("Update failed ： invalid path " + file.SubPath);
                mDownloadFailed.Add(file);
                return;
            }
            bool success = FileSystem.WriteFile(file.SubPath, content);
            if (success)
            {
                SetLocalVFiles(file,isSaveV);
            }
            else
            {
                // A failed write keeps the bytes in mWriteFailed, replacing any bytes kept earlier
                // for the same file, so ReWriteFiles can retry without downloading again.
                if (!mWriteFailed.ContainsKey(file))
                {                    
                    mWriteFailed.Add(file, content);
                }
                else
                {
                    mWriteFailed[file] = content;
                }
                CLog.LogError("Update failed ： writeFailed " + file.SubPath);
            }
        }
        catch (Exception e)
        {
            CLog.LogError("WriteFile failed ex is " + e);
            //写入文件失败导致游戏不能更新。
        }
    }

    static bool WriteVFile(VFile file, byte[] content)
    {
        // Same write and bookkeeping as WriteFile, but it reports success as a bool. ReWriteFiles
        // uses that result to decide which entries to drop from mWriteFailed.
        if (file == null)
        {
            CLog.LogError("GameUpdate WriteVFile file == null , content'length is " + (content == null ? 0 : content.Length));
            return false;
        }
        if (!IsPathUnderParent(file))
        {
            CLog.LogError("GameUpdate WriteVFile invalid path " + file.SubPath);
            return false;
        }
        bool success = FileSystem.WriteFile(file.SubPath, content);
        if (success)
        {			
            SetLocalVFiles(file, true);
            return true;
        }
        else
        {
            if (!mWriteFailed.ContainsKey(file))
            {			
                mWriteFailed.Add(file, content);
            }
            else
            {
                mWriteFailed[file] = content;
            }
            Debug.LogError("GameUpdate WriteVFile is err " + file.SubPath);
        }
        return false;
    }

    public static void SetLocalVFiles(VFile v, bool isSaveV)
    {
        lock (testObj)
        {
            if (v != null)
            {				
                // Adds the entry or replaces it under its SubPath. A null entry skips this part,
                // so a call with null still rewrites the manifest when isSaveV is true.
                if (mLocalVFiles.ContainsKey(v.SubPath))
                {
                    mLocalVFiles[v.SubPath] = v;
                }
                else
                {
                    mLocalVFiles.Add(v.SubPath, v);
                }
            }
            if (isSaveV)
            {
                //本地文件信息更新	
                SaveLocalVersionFile();
            }
        }
    }
    #endregion

    #region 持久化版本信息。

    static string LocalResourceApplicationVersion
    {
        get
        {
            // Backed by PlayerPrefs, returning an empty string when no value is stored. The setter
            // saves at once, so the value survives an abrupt quit.
            if (PlayerPrefs.HasKey("ResourceApplicationVersion"))
            {
                return PlayerPrefs.GetString("ResourceApplicationVersion");
            }
            return string.Empty;
        }
        set
        {
            PlayerPrefs.SetString("ResourceApplicationVersion", value);
            PlayerPrefs.Save();
        }
    }

    static string LocalResourceVersion
    {
        get
        {
            // The hot-update PacketVersion last fully applied. AutoUpdate sets it only when a run
            // finishes with no download or write failures left.
            if (PlayerPrefs.HasKey("ResourceVersion"))
            {
                return PlayerPrefs.GetString("ResourceVersion");
            }
            return string.Empty;
        }
        set
        {
            PlayerPrefs.SetString("ResourceVersion", value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    /// <summary>
    /// A lazily created single instance that starts archive downloads and closes them all
    /// afterwards. Close does not empty downList.
    /// </summary>
    public class ClsABDLManager
    {

        public List<ClsABHttpDownLoad> downList = new List<ClsABHttpDownLoad>();

        private static ClsABDLManager m_init = null;
        /// <summary>
        /// Extracted archive files, wrapped as ClsHttpDownFileInfo, are enqueued here while m_mutex
        /// is held. Any reader should take the same lock.
        /// </summary>
        public static Queue queue = new Queue();//CQueue<ClsHttpDownFileInfo>
        public static object m_mutex = new object();
        public static ClsABDLManager Single
        {
            get
            {
                if (m_init == null)
                {
                    m_init = new ClsABDLManager();
                }
                return m_init;
            }
        }
        public ClsABDLManager()
        {

        }
        /// <summary>
        /// Creates a reader for one archive URL, parses its header and starts streaming before the
        /// reader is kept for Close.
        /// </summary>
        public void Start(string url, VFile fi, Dictionary<string, VFile> list)
        {

            ClsABHttpDownLoad dL = new ClsABHttpDownLoad(url, fi);
            dL.Start(list);
            downList.Add(dL);
        }
        public void Close()
        {
            for (int i = 0; i < downList.Count; i++)
            {
                downList[i].Close();
            }
        }

    }
    /// <summary>
    /// Reads one archive over HTTP ranges. The archive starts with a 30-byte text header giving the
    /// length of an entry table, followed by the table, followed by file data. Each file is read at
    /// its table offset plus m_DataStartIndex and enqueued.
    /// </summary>
    public class ClsABHttpDownLoad
    {
        private System.Net.HttpWebRequest m_Request;
        private System.IO.Stream m_Stream;
        private VFile m_File;
        private string m_Url = string.Empty;
        /// <summary>
        /// The byte offset that the open stream is taken to be at. DownLoadBuffer advances it by
        /// each read, so reads in sequence reuse the stream, and any other offset opens a new
        /// ranged request.
        /// </summary>
        private int m_StartPos;
        /// <summary>
        /// The offset where file data begins: 30 plus the length of the entry table. For example, a
        /// 200-byte table puts data at byte 230.
        /// </summary>
        private int m_DataStartIndex;
        private long m_FileLength;
        private long m_DownLength;
        private const byte m_HeadLength = 30;
        public List<ClsFileHeadInfo> m_HeadList = MemoryManage.Create<List<ClsFileHeadInfo>>(new List<ClsFileHeadInfo>());
        /// <summary>
        /// Set to 1 when coStartDownLoad has walked every table entry.
        /// </summary>
        public int m_IsDone;
        private bool disposedValue;

        public ClsABHttpDownLoad(String url, VFile file)
        {
            m_FileLength = 0;
            m_DownLength = 0;
            m_Url = url;
            m_IsDone = 0;
            m_File = file;
            m_StartPos = 0;
        }
        /// <summary>
        /// Sends a HEAD request and returns its ContentLength, or 0 when the request throws. The
        /// request object is left assigned, and Start aborts it and replaces it.
        /// </summary>
        public long getDownLength()
        {
            try
            {
                if (m_Request == null)
                {
                    m_Request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(m_Url);
                }
                m_Request.Method = "HEAD";
                System.Net.HttpWebResponse heads = (System.Net.HttpWebResponse)m_Request.GetResponse();

                return heads.ContentLength; ;
            }
            catch (Exception e)
            {
                CLog.LogError("getDownLength ex is " + e.Message);
                return 0;
            }
        }
        /// <summary>
        /// Runs in order: the HEAD request for the length, a fresh request ranged from byte 0,
        /// table parsing, the start offset, then the download coroutine. Any exception sets
        /// ClsThreadWriter.IsRun to false and logs the error, so no coroutine starts.
        /// </summary>
        public void Start(Dictionary<string, VFile> downList)
        {
            try
            {
                m_Request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(m_Url);
                if (m_Request != null)
                {
                    //下载头信息.
                    m_FileLength = getDownLength();
                    m_Request.Abort();
                    m_Request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(m_Url);
                    m_Request.AddRange(0);

                    InitHeadList(downList);

                    m_StartPos = (int)CalcStartIndex();
                    GameCoroutine.StartCoroutine(coStartDownLoad());
                }
            }
            catch (Exception e)
            {
                ClsThreadWriter.Single.IsRun = false;
                CLog.LogError("ABHttpDown Init is err" + e);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Aborts the request and closes the stream. Both fields end up null, so later reads open
        /// new connections.
        /// </summary>
        public void Close()
        {
            if (m_Request != null)
            {
                m_Request.Abort();
                m_Request = null;
            }
            if (m_Stream != null)
            {
                m_Stream.Close();
                m_Stream.Dispose();
                m_Stream = null;
            }
        }
        public System.IO.Stream GetResponseStream(int startIndex)
        {
            // A new ranged request is opened only for a non-negative offset that differs from
            // m_StartPos and, when the length is known, falls before the end. A length of 0 or
            // less counts as unknown and sets no upper bound.
            if (startIndex >= 0 && startIndex != m_StartPos && (m_FileLength <= 0 || startIndex < m_FileLength))
            {
                m_StartPos = startIndex;
                if (m_Request != null)
                {
                    m_Request.Abort();
                }
                m_Request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(m_Url);
                m_Request.AddRange(startIndex);
                m_Stream = m_Request.GetResponse().GetResponseStream();
            }
            // With no open stream, the current request is used, which Start ranged from 0. This is
            // how the first header read at offset 0 gets its stream.
            if (m_Stream == null)
            {
                if (m_Request == null)
                {
                    m_Request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(m_Url);
                }
                m_Stream = m_Request == null ? null : m_Request.GetResponse().GetResponseStream();
            }
            return m_Stream;
        }
        public bool InitHeadList(Dictionary<string, VFile> downList)
        {
            // Reads the fixed 30-byte header, then the entry table of the length it names. The
            // table is UTF-8 text of entries separated by ';'. A -1 length from GetHeadInfo makes
            // DownLoadBuffer's allocation throw, which it catches and turns into null, so this
            // method returns false.
            byte[] buffer = DownLoadBuffer(0, m_HeadLength);
            if (buffer == null)
            {
                CLog.LogError("InitHeadList is err");
                return false;
            }
            long headLen = GetHeadInfo(buffer);
            byte[] header = DownLoadBuffer(m_HeadLength, (int)headLen);
            if (header == null)
            {
                CLog.LogError("headInfo is err");
                return false;
            }
            string headInfo = System.Text.Encoding.UTF8.GetString(header);
            m_DataStartIndex = m_HeadLength + (int)headLen;
            List<string> hList = new List<string>();
            ParseString.ParseToken(headInfo, ";", hList);
            m_HeadList.Clear();
            for (int i = 0; i < hList.Count; i++)
            {
                if (hList[i] != string.Empty)
                {
                    ClsFileHeadInfo hi = new ClsFileHeadInfo(hList[i]);
                    // Entries whose names contain "rom_" are logged and left out of the table.
                    if (hi.Name.IndexOf("rom_") != -1)
                    {
                        CLog.LogErrorFormat("AB has {0}", hi.Name);
                    }
                    else
                    {
                        m_HeadList.Add(hi);
                    }
                }
            }
            CalcNeedDownList(downList);

            return true;
        }
        public void CalcNeedDownList(Dictionary<string, VFile> downList)
        {
            int fileIndex = -1;
            for (int i = 0; i < m_HeadList.Count; i++)
            {
                // An entry is linked to its VFile only when its name is a key in the dictionary
                // and that file's version, parsed as an int, equals the entry's version. Entries
                // left without a VFile are skipped during the download.
                if (downList.ContainsKey(m_HeadList[i].Name) && int.Parse(downList[m_HeadList[i].Name].Version) == m_HeadList[i].Version)
                {
                    fileIndex = fileIndex < 0 ? i : fileIndex;
                    m_HeadList[i].HVFile = downList[m_HeadList[i].Name];
                }
            }
            if (fileIndex > 0)
            {
                m_HeadList.RemoveRange(0, fileIndex - 1);
            }

        }
        public long CalcStartIndex()
        {

            // The absolute offset of the first remaining entry's data. Start stores this as
            // m_StartPos.
            if (m_HeadList.Count > 0)
            {
                return m_DataStartIndex + m_HeadList[0].StartIndex;
            }
            return 0;
        }
        private IEnumerator coStartDownLoad()
        {
            int fileNum = 0;
            int downSize = m_DataStartIndex;
            DateTime finishTime = System.DateTime.Now;
            List<ClsFileHeadInfo> failedList = new List<ClsFileHeadInfo> { };
            for (int i = 0; i < m_HeadList.Count; i++)
            {
                // Entries with an empty name or the default "null", or with no linked VFile, are
                // skipped. For example, an entry at start 1000 with size 500 and data at 230 reads
                // bytes 1230 to 1729.
                if (m_HeadList[i].Name != string.Empty && m_HeadList[i].Name != "null" && m_HeadList[i].HVFile != null)
                {
                    downSize += (int)m_HeadList[i].Size;
                    byte[] nBufferInfo = DownLoadBuffer((int)(m_HeadList[i].StartIndex + m_DataStartIndex), (int)m_HeadList[i].Size);                    
                    if (nBufferInfo == null)
                    {
                        failedList.Add(m_HeadList[i]);
                        CLog.LogErrorFormat("AB {0} down failed", m_HeadList[i].Name);
                    }
                    else
                    {
                        // The lock keeps enqueueing apart from any other code that takes m_mutex.
                        lock (ClsABDLManager.m_mutex)
                        {
                            ClsHttpDownFileInfo hdinfo = new ClsHttpDownFileInfo(m_HeadList[i].HVFile, nBufferInfo);
                            ClsABDLManager.queue.Enqueue(hdinfo);
                        }
                        // Yields a frame when more than 5 seconds have passed since the last
                        // time-based yield, and otherwise on every hundredth file, including the
                        // very first one because fileNum starts at 0.
                        if ((DateTime.Now - finishTime).TotalSeconds > 5)
                        {
                            finishTime = System.DateTime.Now;
                            yield return null;
                        }
                        else if (fileNum % 100 == 0)
                        {
                            yield return null;
                        }
                        fileNum++;
                    }                    
                }
            }
            CLog.LogError(" CombineAB file is  " + fileNum);            
            // IsRun is cleared only after every entry has been tried. Failed entries are logged
            // but not retried here.
            ClsThreadWriter.Single.IsRun = false;            
            if (failedList.Count > 0)
            {
                CLog.LogErrorFormat("AB failedList.Count > 0 {0}", failedList.Count);
            }
            // fileNum counts only files that were read successfully, so skipped or failed entries
            // make this log appear.
            if (fileNum != m_HeadList.Count)
            {
                CLog.LogErrorFormat("SplitFiles fileNum != fhList.Count {0} {1}", fileNum, m_HeadList.Count);
            }
            CLog.LogWarningFormat("coStartDownLoad finish {0} {1}", (System.DateTime.Now - DownBeginTime).TotalSeconds, fileNum);
            m_IsDone = 1;
            yield return null;
        }

        public byte[] DownLoadBuffer(int offset, int Length)
        {
            try
            {
                System.DateTime dateTime = System.DateTime.Now;
                // Repositions the stream when offset differs from m_StartPos. A null stream
                // returns null.
                m_Stream = GetResponseStream(offset);
                if (m_Stream == null)
                {
                    return null;
                }
                byte[] returnValue = new byte[Length];
                if (m_Stream != null)
                {
                    int nReadSize = 0;
                    nReadSize = m_Stream.Read(returnValue, 0, Length);
                    if (nReadSize != Length)
                    {
                        // Stream.Read may return fewer bytes than asked, so reading continues
                        // until Length is reached, the stream ends or 30 seconds pass. A timeout
                        // returns null without counting progress.
                        while (Length - nReadSize > 0)
                        {
                            int nLeftSize = m_Stream.Read(returnValue, nReadSize, Length - nReadSize);
                            if (nLeftSize == 0)
                            {
                                break;
                            }
                            nReadSize = nReadSize + nLeftSize;
                            if ((System.DateTime.Now - dateTime).TotalSeconds > 30)
                            {
                                return null;
                            }
                        }                        
                    }
                    // Progress and m_StartPos advance by the bytes actually read, even when the
                    // read fell short. A short read then returns null.
                    GameUpdate.OnABProgress(nReadSize);
                    m_StartPos = m_StartPos + nReadSize;
                    if (nReadSize != Length)
                    {
                        CLog.LogError("DownLoadBuffer is err nReadSize != Length " + nReadSize + " " + Length);
                        return null;
                    }
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                CLog.LogError("DownLoadBuffer is err" + ex);
                return null;
            }
        }
        public static long GetHeadInfo(byte[] buffer)
        {
            long curHeadInfo = -1;
            // The header text must split on '#' into exactly three parts. The third part parses as
            // the table length, and any other shape returns -1.
            string headInfo = System.Text.Encoding.UTF8.GetString(buffer);
            if (headInfo != string.Empty)
            {
                List<string> hList = new List<string>();
                string[] tailInfo = headInfo.Split('#');
                if (tailInfo.Length == 3)
                {
                    curHeadInfo = long.Parse(tailInfo[2]);
                }
            }
            return curHeadInfo;
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {

                }

                disposedValue = true;
            }
        }
        /// <summary>
        /// Closes the stream and aborts the request, like Close, then marks the object as disposed.
        /// </summary>
        public void Dispose()
        {

            if (m_Stream != null)
            {
                m_Stream.Close();
                m_Stream.Dispose();
                m_Stream = null;
            }
            if (m_Request != null)
            {
                m_Request.Abort();
                m_Request = null;
            }
            Dispose(true);
        }
    }
    /// <summary>
    /// One entry of the archive table: the name, version, data offset relative to m_DataStartIndex,
    /// size, and the VFile it was matched to.
    /// </summary>
    public class ClsFileHeadInfo
    {
        private string m_name = "null";
        private long m_size;
        private long m_startIndex;
        private int m_version;
        private VFile m_vFile;

        public ClsFileHeadInfo(string name, int version, long startIndex, long size)
        {
            m_name = name;
            m_version = version;
            m_startIndex = startIndex;
            m_size = size;
        }

        public ClsFileHeadInfo(string info)
        {
            // Parses "name,version,start,size". With fewer than four tokens, the name stays "null"
            // with zero values, which coStartDownLoad skips. A non-numeric field throws.
            List<string> list = MemoryManage.Create<List<string>>(new List<string>());
            ParseString.ParseToken(info, ",", list);
            if (list.Count >= 4)
            {
                m_name = list[0];
                m_version = int.Parse(list[1]);
                m_startIndex = long.Parse(list[2]);
                m_size = long.Parse(list[3]);
            }
        }
        public string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }
        public long Size
        {
            get
            {
                return this.m_size;
            }
            set
            {
                this.m_size = value;
            }
        }
        public long StartIndex
        {
            get
            {
                return this.m_startIndex;
            }
            set
            {
                this.m_startIndex = value;
            }
        }
        public int Version
        {
            get
            {
                return this.m_version;
            }
            set
            {
                this.m_version = value;
            }
        }
        public VFile HVFile
        {
            get
            {
                return this.m_vFile;
            }
            set
            {
                this.m_vFile = value;
            }
        }
        public override string ToString()
        {
            // Produces the same comma format the string constructor reads, ending with the ';'
            // that InitHeadList splits on.
            return m_name + "," + m_version + "," + m_startIndex.ToString() + "," + m_size.ToString() + ";";
        }
    }
    /// <summary>
    /// Pairs a VFile with its extracted bytes. This is the item the archive reader enqueues and
    /// AB_UpdateDownList takes.
    /// </summary>
    public class ClsHttpDownFileInfo
    {
        private readonly VFile m_file;
        private byte[] buffer;
        public ClsHttpDownFileInfo(VFile f, byte[] b)
        {
            m_file = f;
            buffer = b;
        }

        public VFile HVFile
        {
            get
            {
                return m_file;
            }
        }
        public byte[] Buffers
        {
            get
            {
                return buffer;
            }
            set
            {
                buffer = value;
            }
        }
    }
    /// <summary>
    /// One manifest entry. SubPath, "parent/name", is its key in both manifests, and Version is
    /// compared as a string to decide whether a download is needed.
    /// </summary>
    public class VFile
	{

        public readonly string Version = string.Empty;  //文件版本号。
        public readonly string Name = string.Empty;     //文件名。
        public readonly string Parent = string.Empty;   //父目录（目前有3个顶级目录）。
        public readonly string SubPath = string.Empty;  //父目录＋文件名。
        public readonly long Size;  //文件大小。

		/// <summary>
		/// This file's share of mDownloadSize so far, kept so that each progress update can replace
		/// its old estimate instead of adding to it.
		/// </summary>
		private long mDownSize = 0; //当前文件下载大小。

		//解析xml文件生成VFile。
		public VFile(string parent, XmlNode node)
		{
			// Reads the v, n and s attributes. A missing attribute throws, which FillVFiles
			// catches. An unparsable size leaves Size at 0.
			Version = node.Attributes["v"].Value;
			Parent = parent;
			Name = node.Attributes["n"].Value;
			SubPath = string.Format("{0}/{1}", Parent, Name);
			long.TryParse(node.Attributes["s"].Value, out Size);
        }

        //解析json文件生成VFile。
        public VFile(string parent, string name, string version)
        {
            Version = version;
            Parent = parent;
            Name = name;
            SubPath = string.Format("{0}/{1}", Parent, Name);
        }

        //从服务器url下载该文件到本地sdcard。
        public void DownFrom(string url)
		{
            // Fetches "{url}/{SubPath}" through CFileDownload. The same object receives the
            // completion and progress callbacks.
            CFileDownload.Start(string.Format("{0}/{1}", url, SubPath), OnFinish, OnProgress, false);
		}

		//下载进度。
		void OnProgress(float f)
		{
			// Replaces the old estimate with Size times f. For example, with Size 1000, f of 0.4
			// adds 400, and a later f of 0.7 removes 400 and adds 700.
			GameUpdate.mDownloadSize -= mDownSize;
			mDownSize = (long)(Size * f);
			GameUpdate.mDownloadSize += mDownSize;
			GameUpdate.UpdateDownloadProgress();
		}

		//下载完成。
		void OnFinish(WWW www)
		{
			// A response with no error is saved without the tail check. A null response or an
			// error marks the file for re-download.
			if (www != null && string.IsNullOrEmpty(www.error))
			{
                GameUpdate.SaveVFile(this, www.bytes, true);
            }
			else
			{
				if (www != null)
					CLog.LogError("www.error" + www.error + " " + www.url);
                GameUpdate.mDownloadFailed.Add(this);
			}
            // Removal happens on every outcome. AutoUpdate waits for mDownloadList to empty, so
            // skipping this would stall the download step.
            GameUpdate.mDownloadList.Remove(this);
		}
    }

	/// <summary>
	/// The steps of AutoUpdate's machine. The loop stops only on Success, and the other steps set
	/// mCurrStep or yield break.
	/// </summary>
	enum UpdateStep
	{
		None,
		CheckAppUpdate,     //检查应用有无更新。
		CheckResourceUpdate,    //检查热更是否需要更新。
		LoadLocalVersionList,   //加载本地资源信息。
		LoadRemoteVersionList,  //加载远端资源信息。
		CheckNetWorkState,  //检测网络类型。
		DownloadFiles,  //下载文件。
        ReDownloadFiles,//重新下载失败文件。
        ReWriteFiles,//重新保存下载失败文件。
        /// <summary>
        /// Asks the player whether to retry the download or the write, or to give up.
        /// </summary>
        ReDownOrWrite,
		/// <summary>
		/// The last prompt, offering to quit the app or to end the update without storing a
		/// version.
		/// </summary>
		Failed,
		Success,
	}
}
#endregion
