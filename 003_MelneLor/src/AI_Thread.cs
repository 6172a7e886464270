/*
 * Runs battlefield simulation on a background thread. Another thread raises the end time with
 * T_SetEndTime and then sets Event. The worker wakes, clears the event, and steps
 * AI_Single.Battlefield under MutexLock until its TotalLostTime reaches the end time. Other code
 * can hold MutexLock to read battlefield state without racing the worker.
 */
using UnityEngine;
using System.Threading;

public class AI_Thread
{
    public static AI_Thread Single = null;
    public object MutexLock = new object();
    public ManualResetEvent Event = new ManualResetEvent(false);
    public AI_Thread()
    {
        // The constructor publishes itself as Single and starts the worker at once, so creating a
        // second instance starts a second thread and replaces Single.
        Single = this;
        Thread t = new Thread(new ThreadStart(T_Main));
        t.Name = "AIThread";
        // The thread ends with the player, as the engine ends it.
        t.IsBackground = true;
        t.Start();
    }


    float m_EndTime;
    public void T_Main()
    {
        T_Reset();
        while (true)
        {
            Event.WaitOne();
            // Resetting straight after waking means several Set calls made while T_Do runs
            // collapse into one later pass.
            Event.Reset();
            lock (MutexLock)
            {
                T_Do();
            }
            Thread.Sleep(10);
        }
    }


    public void T_Do()
    {
        while (AI_Single.Battlefield.TotalLostTime < m_EndTime)
        {
            AI_Single.Battlefield.IterationNext();
        }
    }

    public void T_Reset()
    {
        m_EndTime = 0;
    }
    public void T_SetEndTime(float time)
    {
        // The end time only moves forward: after 10, a request for 8 leaves it at 10.
        if (time > m_EndTime)
            m_EndTime = time;
    }
}
