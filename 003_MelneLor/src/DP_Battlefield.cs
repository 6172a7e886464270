using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using MelneLor;

/// <summary>
/// The battle scene's host on the display side: which fight scene is loaded (SwapScene; scene 0 unloads it),
/// the ground height the actors stand on (Horizon), and pausing, resuming and speeding up the drawn fight.
/// </summary>
public class DP_Battlefield : MonoEX.SingletonAuto<DP_Battlefield>
{
    public float Horizon;
    string m_levelName;
    bool m_isPause;

    public bool IsPause { get { return m_isPause; } }

    public void Pause(bool isPause)
    {
        m_isPause = isPause;
        if (DP_BattlefieldDraw.Single != null) DP_BattlefieldDraw.Single.OnPause(isPause);
    }

    public void Play()
    {
        Pause(false);
    }

    public void SetSpeed(float scale)
    {
        Time.timeScale = scale;
    }

    /// <summary>
    /// Between two fights: the draw side is resumed at normal speed.
    /// </summary>
    public void Reset()
    {
        Pause(false);
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Before a fight starts: as Reset, and the simulation (with the AI thread's end time) and the draw side start again empty.
    /// </summary>
    public void _Reset()
    {
        Reset();
        lock (AI_Thread.Single.MutexLock)
        {
            AI_Single.Battlefield.Reset();
            AI_Thread.Single.T_Reset();
        }
        DP_BattlefieldDraw.Single.Reset();
    }

    public void SwapScene(int sceneID, List<string> dyPacks, Action recall)
    {
        if (m_levelName != null)
        {
            SceneManage.Single.Unload(m_levelName);
            m_levelName = null;
        }
        if (sceneID == 0)
        {
            if (recall != null) recall();
            return;
        }
        m_levelName = SData_SenceDefine.SceneID2LevelName(sceneID);
        SceneManage.Single.Load(m_levelName, dyPacks, LoadSceneMode.Additive, recall, null, true);
    }

    /// <summary>
    /// The loaded fight scene's camera path of that name (it waits inactive until the opening plays), or null.
    /// </summary>
    public CameraPathAnimator GetCameraPathAnimator(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (CameraPathAnimator cpa in UnityEngine.Object.FindObjectsOfType<CameraPathAnimator>())
        {
            if (cpa.gameObject.name == name) return cpa;
        }
        return null;
    }

    /// <summary>
    /// Points the fight camera at a drawn actor (FightCameraVisible does the tracking).
    /// </summary>
    public void CameraFocusActorID(ResourceCategory actorType, int actorIID, bool isNeedEnabledTouch, bool interruptTrack)
    {
        MonoEX.Singleton<FightCameraVisible>.Single.Show(actorType, actorIID, isNeedEnabledTouch, interruptTrack);
    }

    /// <summary>
    /// The cid of the hero at formation slot fid with that data id in the fight window's left (attacker's) or right
    /// column, or -1.
    /// </summary>
    public int FindCID(bool isLeft, byte fid, int dataID)
    {
        return isLeft ? wnd_fight.Single.LeftHeroPanel.FindCid(fid, dataID) : wnd_fight.Single.RightHeroPanel.FindCid(fid, dataID);
    }

    /// <summary>
    /// Points the fight camera at the model of the hero with that cid in the left or right column.
    /// </summary>
    public void CameraFocusCID(bool isLeft, int cid)
    {
        FightHeroPanel.HeroSlot slot = isLeft ? wnd_fight.Single.LeftHeroPanel.GetSlot(cid) : wnd_fight.Single.RightHeroPanel.GetSlot(cid);
        if (slot != null) CameraFocusActorID(ResourceCategory.F9A18, slot.HeroActorID, true, false);
    }
}
