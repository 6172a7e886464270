/*
 * Queues URL downloads so each URL has at most one task, runs tasks as coroutines and reports
 * progress and completion to every listener attached to that URL. Start creates a task or joins an
 * existing one in mAllTask, then places it in the normal or the priority queue. AutoDown moves
 * tasks into mDownloading, taking the priority queue first. Each task's coroutine calls
 * FinishTask, which frees its slot and URL key and pulls the next task, and only then notifies
 * listeners.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 文件级别下载管理
/// </summary>
public static class CFileDownload
{

    /// <summary>
    /// 资源下载线程上限
    /// </summary>
    private const int mMaxWorker = 5;

    /// <summary>
    /// 等待中的下载队列
    /// </summary>
    static List<CFileDownTask> mWaiting = new List<CFileDownTask>();

    /// <summary>
    /// 优先级等待中的下载队列
    /// </summary>
    static List<CFileDownTask> mJumpWaiting = new List<CFileDownTask>();

    /// <summary>
    /// 正在下载中的下载队列
    /// </summary>
    static List<CFileDownTask> mDownloading = new List<CFileDownTask>();

    /// <summary>
    /// 所有的任务，主要用来排重
    /// </summary>
    static Dictionary<string, CFileDownTask> mAllTask = new Dictionary<string, CFileDownTask>();

    public static bool ContainUrl(string url)
    {
        // True while a task for the URL is queued or downloading; the key is removed in FinishTask
        // just before listeners are notified.
        return mAllTask.ContainsKey(url);
    }

    /// <summary>
    /// 开始下载一个路径的资源
    /// </summary>
    /// <param name="url">下载资源路径</param>
    /// <param name="onFinish">下载完成后的通知，无论是否成功都会被通知</param>
    /// <param name="onProgress">下载过程中的进度通知，如果只是小文本可以不通知</param>
    /// <param name="priority">是否优先下载</param>
    public static void Start(string url, Action<WWW> onFinish, Action<float> onProgress, bool priority = false)
    {
        if (mAllTask.ContainsKey(url))
        {
            //已经有下载任务，将监听追加到任务上
            var task = mAllTask[url];
            task.Progress += onProgress;
            task.Finish += onFinish;
            // Without priority nothing moves and AutoDown is skipped, since the queues are
            // unchanged.
            if (!priority)
                return;
            if (mDownloading.Contains(task))
                return;
            if (mJumpWaiting.Contains(task))
                return;
            // Promotion moves a task from the normal queue to the end of the priority queue. For
            // example, with A, B and C waiting, Start(B, priority) gives the priority queue B, so
            // B runs before A and C.
            mWaiting.Remove(task);
            mJumpWaiting.Add(task);
        }
        else
        {
            //没有下载任务，新建一个任务
            CFileDownTask dt = new CFileDownTask(url, onFinish, onProgress);
            mAllTask.Add(url, dt);
            if (priority)
                mJumpWaiting.Add(dt);
            else
                mWaiting.Add(dt);
        }
        // Runs after every new task and every promotion so free slots are filled at once.
        AutoDown();
    }

    /// <summary>
    /// 自动将等待队列中的任务拖到下载中的队列中
    /// </summary>
    private static void AutoDown()
    {
        //如果还有任务可以推出并且没超过最大下载数，将优先等待队列中的内容弹出，塞到下载队列中
        while ((mWaiting.Count > 0 || mJumpWaiting.Count > 0) && mDownloading.Count <= mMaxWorker)
        {
            CFileDownTask task = null;
            // Priority tasks are taken before any normal task; within each list the order is first
            // in, first out.
            if (mJumpWaiting.Count > 0)
            {
                task = mJumpWaiting[0];
                mJumpWaiting.RemoveAt(0);
            }
            if (task == null)
            {
                task = mWaiting[0];
                mWaiting.RemoveAt(0);
            }
            mDownloading.Add(task);
            // Start only launches the coroutine and returns immediately, so the loop can fill
            // further slots in the same call.
            task.Start();
        }
    }

    /// <summary>
    /// 将一个任务结束
    /// </summary>
    /// <param name="task"></param>
    private static void FinishTask(CFileDownTask task)
    {
        // Removing the URL key here, before Finish is raised, means a listener that calls Start
        // for the same URL gets a fresh task instead of joining this finished one.
        mDownloading.Remove(task);
        mAllTask.Remove(task.Url);

        // Refills the slot this task just released.
        AutoDown();
    }

    /// <summary>
    /// 文件下载任务
    /// </summary>
    private class CFileDownTask
    {
        public readonly string Url;
        /// <summary>
        /// Both events combine the delegates of every caller that asked for this URL.
        /// </summary>
        public event Action<UnityEngine.WWW> Finish;
        public event Action<float> Progress;

        public CFileDownTask(string url, Action<UnityEngine.WWW> onFinish, Action<float> onProgress)
        {
            this.Url = url;
            this.Finish += onFinish;
            this.Progress += onProgress;
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        public void Start()
        {
            GameCoroutine.StartCoroutine(coStart());
        }

        /// <summary>
        /// 下载协程
        /// </summary>
        /// <returns></returns>
        IEnumerator coStart()
        {
            WWW www = null;
            try
            {
                // If constructing the request throws, www stays null and the task still finishes,
                // handing null to listeners.
                www = new WWW(Url);
            }
            catch (Exception exp)
            {
                Debug.LogErrorFormat("文件下载失败,URL:{0} Error:{1}", Url, exp.ToString());
            }
            if (www != null)
            {
                float progress = 0;
                // tempTime records the last moment progress changed.
                DateTime tempTime = DateTime.Now;
                bool timeOut = false;
                while (!www.isDone && !timeOut)
                {
                    if (www.progress == progress)
                    {
                        // The timeout measures stalled progress, not total time. Progress stuck at
                        // 0.4 for more than 15 seconds ends the wait, while a slow download that
                        // keeps advancing never times out.
                        if ((DateTime.Now - tempTime).TotalSeconds > 15)
                        {
                            timeOut = true;
                            Debug.LogErrorFormat("文件下载超时:{0}", Url);
                            yield return null;
                            break;
                        }
                    }
                    else
                        tempTime = DateTime.Now;
                    progress = www.progress;
                    if (Progress != null)
                    {
                        try
                        {
                            // A listener that throws is ignored, so one bad progress callback does
                            // not stop the download loop.
                            Progress(progress);
                        }
                        catch
                        {
                        }
                    }
                    yield return null;
                }
            }

            // FinishTask runs before listeners, so the slot is freed even if a Finish handler
            // throws.
            FinishTask(this);
            try
            {
                // The using block disposes the WWW after Finish returns, so listeners must read
                // its data inside the callback and not keep the object.
                using(www)
                {
                    if (Finish != null)
                        if (www != null)
                            Finish(www.isDone ? www : null);
                        else
                            Finish(null);
                }
            }
            catch (Exception exp)
            {
                // Disposes the request on the exception path as well.
                if (www != null)
                    www.Dispose();
                Debug.LogErrorFormat("fileDownload finish fun is err:{0} {1}", Url, exp.ToString());
            }
        }
    }
}
