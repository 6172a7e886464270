using MonoEX;
using UnityEngine;
using Xunit;

/// <summary>
/// The lesson (tutorial) checks on the rows of the stand-in LessonData table, as LogicInit loads it
/// from the "bsv" packet, with the QY2LessonManager component as the scene holds it.
/// </summary>
[Collection("Engine")]
public class LessonTests
{
    static void LoadTables()
    {
        if (Singleton<SData_LessonData>.Single != null) return;
        if (GameLoop.Single == null) new GameObject("GameLoop").AddComponent<GameLoop>();
        FileSystem.InitSystemPath();
        FileSystem.DeleteFile("pack_res/bsv");
        FileSystem.DeleteFile("pack_res/csv");
        new TabReaderManage(new U3dTabFactory());
        GameCoroutine.StartCoroutine(LogicInit.InitLogic());
        for (int i = 0; i < 500 && LogicInit.LogicInitProgress < 1f; i++)
        {
            EngineLoop.RunFrame(0.02f);
        }
        Assert.NotNull(Singleton<SData_LessonData>.Single);
    }

    [Fact]
    public void AddConditionAndTrigger_PassOnlyWhenTheStageAndTheEarlierLessonAreReached()
    {
        LoadTables();
        Singleton<OOSync.OOSyncClient>.AutoInstance();
        GameObject go = new GameObject("QY2LessonManager");
        QY2LessonManager lm = go.AddComponent<QY2LessonManager>();
        try
        {
            // Lesson 1 step 1 asks for stage 10101 (AddCondition "GuanQia:10101").
            LessonInfo first = Singleton<SData_LessonData>.Single.Get(1, 1);
            lm.SetGuanQiaID(10101, 0, 0);
            Assert.True(lm.CheckAddCondition(first));
            lm.SetGuanQiaID(10102, 0, 0);
            Assert.False(lm.CheckAddCondition(first));

            // Lesson 2 starts once lesson 1 is past step 2 (EventTrigger LastFinish "1|2").
            LessonInfo second = Singleton<SData_LessonData>.Single.Get(2, 1);
            lm.SetCurID(1, 2);
            Assert.False(lm.CheckEvtTrigger(second, false));
            lm.SetCurID(1, 3);
            Assert.True(lm.CheckEvtTrigger(second, false));
            lm.SetCurID(2, 1);
            Assert.False(lm.CheckEvtTrigger(second, false));
            lm.SetIDFinish(1);
            Assert.True(lm.CheckEvtTrigger(second, false));
        }
        finally
        {
            Object.DestroyImmediate(go);
            LessonCondition.Single.InitData();
        }
    }
}
