using MonoEX;
using UnityEngine;
using Xunit;

/// <summary>
/// The lesson (tutorial) checks on the rows of the stand-in LessonData table, as LogicInit loads it
/// from the "bsv" packet, with the QY2LessonManager component that Boot adds.
/// </summary>
[Collection("Engine")]
public class LessonTests
{
    [Fact]
    public void AddConditionAndTrigger_PassOnlyWhenTheStageAndTheEarlierLessonAreReached()
    {
        Game.Boot();
        QY2LessonManager lm = QY2LessonManager.Single;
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
            LessonCondition.Single.InitData();
        }
    }

    [Fact]
    public void TheProgressIsSavedToTheGameServerAndReadBack()
    {
        Game.Boot();
        QY2LessonManager lm = QY2LessonManager.Single;
        Wait.Until(() => Singleton<OOSync.OOSyncClient>.Single.IsFirstOver, "the login to reach the game server");
        try
        {
            // Lesson 1 finished, lesson 3 reached: saved, and the server's player is then past the first lesson (Probie).
            lm.SetIDFinish(1, false);
            lm.SetCurID(3, 1);
            lm.SaveLMData();
            Wait.Until(() => LessonCondition.Single.performance == 1, "the server to keep the progress");

            lm.ClearAllData();
            lm.ReadLesson();
            Wait.Until(() => lm.GetCurBigID() == 3, "the progress read from the server");
            Assert.Equal(1, lm.GetSubID());
            Assert.True(lm.GetIDIsFinish(1));
        }
        finally
        {
            // No lesson runs on after the test, and no progress is left.
            lm.SetClose(true);
            lm.ClearAllData();
        }
    }
}
