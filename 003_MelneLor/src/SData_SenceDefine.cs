/*
 * Loads scene definitions from the SenceDefine table, keyed by ID, and registers each scene with
 * SceneManage along with the packs it depends on. The constructor only parses rows. BuildLinks
 * runs later and needs SData_AudioFx, because it gathers the packs behind each scene's music.
 * SceneID2LevelName maps an id to its SceneName through the singleton.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class SData_SenceDefine : MonoEX.Singleton<SData_SenceDefine>
{
	private Dictionary<int, SenceDefineInfo> m_Data = PrivaLix.Create<Dictionary<int, SenceDefineInfo>>(new Dictionary<int, SenceDefineInfo>());
    public SData_SenceDefine()
    {
        try
        {
            using (ITabReader ie = TabReaderManage.Single.CreateInstance())
            {
                ie.Load("bsv", "SenceDefine");
                SenceDefineInfo.FillFieldIndex(ie);

                int c = ie.GetRowCount();
                for (int i = 0; i < c; ++i)
                {
                    var eb = PrivaLix.Create<SenceDefineInfo>(new SenceDefineInfo(ie, i));
                    // A repeated ID makes Add throw and stops the load there; the logged message
                    // includes the exception text.
                    m_Data.Add(eb.ID, eb);
                }
            }
        }
        catch (System.Exception eroc)
        {
            CLog.LogError("装载 SenceDefine 错误" + eroc.ToString());
        }
	}
	public SenceDefineInfo Get(int id)
	{
		return m_Data.ContainsKey(id) ? m_Data[id] : null;
	}
    //请求由构造转移到，外面Load过程中去。
    public void BuildLinks()
    {
        foreach (var __item in m_Data)
        {
            var item = __item.Value;
            SenceDefineInfo info = item;
            // The set removes duplicates among the audio packs only; DependPacks entries are
            // copied as they are.
            HashSet<string> dependpacks = new HashSet<string>();
            for (int i = 0, c = info.SenceMusicAudiofxID.Length; i < c; i++)
            {
                var audioInfo = MonoEX.Singleton<SData_AudioFx>.Single.Get(info.SenceMusicAudiofxID[i]);
                MelneLor.DataLoader.AudioDependFileCollecter(audioInfo, dependpacks);
            }
            // One extra slot holds the scene's own level name. For example, 2 DependPacks and 3
            // audio packs give 6 entries: indices 0–1, then 2–4, then the name at 5.
            string[] depend = PrivaLix.Create<string[]>(new string[info.DependPacks.Length + dependpacks.Count + 1]);
            int idx = 0;
            Array.ForEach(info.DependPacks, i => depend[idx++] = i);
            foreach (var audioPack in dependpacks)
            {
                depend[idx++] = audioPack;
            }
            depend[idx] = SceneID2LevelName(item.ID);

            MonoEX.SingletonAuto<SceneManage>.Single.RegScene(SceneID2LevelName(item.ID), depend);
        }
    }

	public StringBuilder getMd5Str()
	{
		var Clea = new StringBuilder();
		foreach (var i in m_Data)
		{
			Clea.Append( i.Key );
			Clea.Append(i.Value.conStr());
		}
        // A fixed "3" follows the entries, so it is present even when no scenes are loaded.
        Clea.Append("3");
		return Clea;
	}


    public static string SceneID2LevelName(int id)
    {
        // Returns an empty string for an unknown id instead of throwing.
        if (!MonoEX.Singleton<SData_SenceDefine>.Single.m_Data.ContainsKey(id))
        {
            return string.Empty;
        }
        return MonoEX.Singleton<SData_SenceDefine>.Single.m_Data[id].SceneName;
    }
}
