/*
 * Runs one background thread that drains download entries from GameUpdate.ClsABDLManager.queue and
 * passes each to GameUpdate.AB_UpdateDownList. Single creates the instance lazily and the
 * constructor starts the thread at once, so the first Single access launches it. Each pass, T_Do
 * copies the shared queue into infoList under ClsABDLManager.m_mutex, then processes entries
 * outside the lock so the lock is held only for the copy; the thread sleeps 5 ms between passes.
 * IsFinish turns true once the loop exits.
 */
using System;
using System.Collections.Generic;
using System.Threading;

public class ClsThreadWriter
{
	private static bool IsForceStop;

	private static int ABFileDownNum;

	public bool IsFinish;

	public Queue<GameUpdate.ClsHttpDownFileInfo> infoList = new Queue<GameUpdate.ClsHttpDownFileInfo>();

	private object MutexLock = PrivaLix.Create<object>(new object());

	public ManualResetEvent Event = PrivaLix.Create<ManualResetEvent>(new ManualResetEvent(initialState: false));

	private bool isRun = true;

	private static ClsThreadWriter thWriter = null;

	public static ClsThreadWriter Single
	{
		get
		{
			if (thWriter == null)
			{
				thWriter = new ClsThreadWriter();
			}
			return thWriter;
		}
	}

	public bool IsRun
	{
		get
		{
			return isRun;
		}
		set
		{
			isRun = value;
		}
	}

	public ClsThreadWriter()
	{
		CLog.LogError("T_Main bgin");
		Thread thread = PrivaLix.Create<Thread>(new Thread(PrivaLix.Create<ThreadStart>(T_Main)));
		thread.Name = "ThreadWriter";
		IsFinish = false;
		ABFileDownNum = 0;
		thread.Start();
	}

	public static bool IsHasThread()
	{
		return !(thWriter == null);
	}

	public void T_Main()
	{
		while (IsStopThread())
		{
			T_Do();
			Thread.Sleep(5);
		}
		IsFinish = true;
		CLog.LogWarningFormat("cT_Main end {0}", (DateTime.Now - GameUpdate.DownBeginTime).TotalSeconds);
		CLog.LogError("T_Main end");
	}

	public void T_Do()
	{
		try
		{
			lock (GameUpdate.ClsABDLManager.m_mutex)
			{
				while (GameUpdate.ClsABDLManager.queue.Count > 0)
				{
					GameUpdate.ClsHttpDownFileInfo clsHttpDownFileInfo = (GameUpdate.ClsHttpDownFileInfo)GameUpdate.ClsABDLManager.queue.Dequeue();
					if (clsHttpDownFileInfo != null)
					{
						infoList.Enqueue(clsHttpDownFileInfo);
					}
				}
			}
			while (infoList.Count > 0)
			{
				ABFileDownNum++;
				GameUpdate.ClsHttpDownFileInfo info = infoList.Dequeue();
				// ABFileDownNum counts all entries; true is passed on every 100th, e.g. the 100th
				// and 200th.
				GameUpdate.AB_UpdateDownList(info, ABFileDownNum % 100 == 0);
			}
		}
		catch (Exception ex)
		{
			CLog.LogError("ClsThreadWriter ex is " + ex);
		}
	}

	public bool IsStopThread()
	{
		// Clearing IsRun lets pending shared entries drain first; ForceStopThread stops the loop
		// regardless.
		if ((IsRun || GameUpdate.ClsABDLManager.queue.Count > 0) && !IsForceStop)
		{
			return true;
		}
		return false;
	}

	public static void ForceStopThread()
	{
		IsForceStop = true;
	}
}
