/*
 * Tests the frame loop by driving EngineLoop.RunFrame directly with a fixed frame time. It checks
 * that the GameLoop's registered update actions run once per frame and stop when unregistered, and
 * that one throwing action does not stop the others. It also checks how GameCoroutine resumes
 * plain, nested and timed yields and honours a stop, and that CFileDownload delivers either a
 * file's text or its error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game's frame loop (GameLoop, GameCoroutine) and downloads (CFileDownload), on Boot's GameLoop.
[Collection("Engine")]
public class EngineLoopTests
{
    /// <summary>
    /// Runs n frames of dt seconds each, so time-based waits can be traced: at the default 0.1 s,
    /// five frames make 0.5 s.
    /// </summary>
    static void Frames(int n, float dt = 0.1f)
    {
        for (int i = 0; i < n; i++) EngineLoop.RunFrame(dt);
    }

    [Fact]
    public void RegisteredActionsRunEachFrameUntilUnregistered()
    {
        Game.Boot();
        int updates = 0, lates = 0, fixeds = 0;
        Action update = () => updates++, late = () => lates++, fixd = () => fixeds++;
        GameLoop.RegUpdate(update);
        // The same action is registered twice, yet two frames give two updates, so a duplicate
        // registration still runs only once per frame.
        GameLoop.RegUpdate(update);
        GameLoop.RegLateUpdate(late);
        GameLoop.RegFixedUpdate(fixd);
        Frames(2);
        Assert.Equal(2, updates);
        Assert.Equal(2, lates);
        // Two frames of 0.1 s pass enough time for at least one fixed step, but the exact count
        // depends on the loop's fixed step, so only a positive count is required.
        Assert.True(fixeds > 0);

        int fixedSteps = fixeds;
        GameLoop.UnRegUpdate(update);
        GameLoop.UnRegLateUpdate(late);
        GameLoop.UnRegFixedUpdate(fixd);
        Frames(2);
        // After unregistering, two more frames leave all three counters unchanged.
        Assert.Equal((2, 2, fixedSteps), (updates, lates, fixeds));
    }

    [Fact]
    public void ActionThatThrowsDoesNotStopTheOthers()
    {
        Game.Boot();
        int runs = 0;
        Action bad = () => { throw new InvalidOperationException("boom"); };
        Action good = () => runs++;
        GameLoop.RegUpdate(bad);
        GameLoop.RegUpdate(good);
        // The bad action is registered first, so good still running once shows that the exception
        // was caught and the frame went on.
        Frames(1);
        GameLoop.UnRegUpdate(bad);
        GameLoop.UnRegUpdate(good);
        Assert.Equal(1, runs);
    }

    static IEnumerator Inner(List<string> log)
    {
        log.Add("inner");
        yield return null;
        log.Add("inner done");
    }

    static IEnumerator Steps(List<string> log)
    {
        log.Add("start");
        yield return null;
        log.Add("next frame");
        // Yielding an IEnumerator runs it as a nested routine: its first step comes in the same
        // frame as "next frame", and the outer one resumes only after the inner one ends.
        yield return Inner(log);
        log.Add("after inner");
        yield return new WaitForSeconds(0.5f);
        log.Add("after wait");
    }

    [Fact]
    public void GameCoroutineWaitsAcrossFramesAndResumes()
    {
        Game.Boot();
        var log = new List<string>();
        // StartCoroutine runs the first step at once, before any frame, so "start" is logged
        // without a frame having run.
        GameCoroutine.StartCoroutine(Steps(log));
        Assert.Equal(new[] { "start" }, log);
        Frames(1);
        Assert.Equal(new[] { "start", "next frame", "inner" }, log);
        Frames(1);
        // In the second frame the inner routine finishes and the outer one goes on to "after
        // inner" in that same frame, then starts its 0.5 s wait.
        Assert.Equal(new[] { "start", "next frame", "inner", "inner done", "after inner" }, log);
        // Four frames of 0.1 s are 0.4 s, short of the wait; two more bring it past 0.5 s, and the
        // routine logs its last line.
        Frames(4);
        Assert.DoesNotContain("after wait", log);
        Frames(2);
        Assert.Equal("after wait", log[log.Count - 1]);
    }

    [Fact]
    public void StoppedGameCoroutineDoesNotResume()
    {
        Game.Boot();
        var log = new List<string>();
        IEnumerator routine = Steps(log);
        GameCoroutine.StartCoroutine(routine);
        // Stopping with the same enumerator object that was started ends the routine, so only the
        // synchronous first step remains in the log.
        GameCoroutine.StopCoroutine(routine);
        Frames(3);
        Assert.Equal(new[] { "start" }, log);
    }

    static string Download(string url)
    {
        string text = null, error = null;
        bool done = false;
        CFileDownload.Start(url, www =>
        {
            done = true;
            text = www != null ? www.text : null;
            // A null result is reported as the error "null", so the callback always leaves
            // something to return.
            error = www != null ? www.error : "null";
        }, null);
        Wait.Until(() => done, url);
        // Gives the error when there is one and the text otherwise, so a successful download must
        // report a null error.
        return error ?? text;
    }

    [Fact]
    public void FileDownloadDeliversTheFileOrItsError()
    {
        Game.Boot();
        string dir = Path.Combine(Path.GetTempPath(), "engine-loop-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            string file = Path.Combine(dir, "version.txt");
            File.WriteAllText(file, "v=1.2.3");
            Assert.Equal("v=1.2.3", Download(new Uri(file).AbsoluteUri));
            // A file that does not exist comes back as an error message rather than as empty text.
            Assert.Contains("Couldn't open file", Download(new Uri(Path.Combine(dir, "missing.txt")).AbsoluteUri));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
