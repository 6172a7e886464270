/*
 * Keeps the loaded scene ID and its dyPacks in static state. Load with a new ID swaps the whole
 * scene. With the same ID, it compares the old and new pack sets via FightHelper.CalcIntersect,
 * unloads each pack in remove_dypacks from three managers, collects garbage, loads add_dypacks,
 * and then calls recall. Either way, the requested set is remembered for the next comparison.
 * Reset forgets both; UnLoad also swaps to scene 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MelneLor;

public class DP_FightScene {
    /// <summary>
    /// -1 means no scene is loaded; it forces the next Load to swap scenes and makes AmbientSound
    /// return early.
    /// </summary>
    private static int m_currSceneID = -1;
	private static HashSet<string> m_lastDyPacks = MemoryManage.Create(new HashSet<string>());


	public static void Load(int sceneID, HashSet<string> dyPacks, System.Action recall) {
        if (m_currSceneID != sceneID) {
			m_currSceneID = sceneID;
			DP_Battlefield.Single.SwapScene(sceneID, dyPacks.ToList(), recall);
		}
		else {
			List<string>		remove_dypacks;
			List<string>		add_dypacks;
			FightHelper.CalcIntersect(m_lastDyPacks, dyPacks, out remove_dypacks, out add_dypacks);
			string			levelName = SData_SenceDefine.SceneID2LevelName(sceneID);
			foreach (var item in remove_dypacks) {
				MFAModelManage.Single.RemoveModelPack(item);
				GIResourceManage.Single.RemoveModelPack(item);
				SceneManage.Single.ManualUnLoadDependPacks(levelName, item);
			}
			// Runs after every removal and before the new packs start loading.
			MemoryManage.GC();
			MemoryManage.ResourceGC();
			SceneManage.Single.ManualLoadDyDependPacks(levelName, add_dypacks, (isok) => {
				recall();
			});
		}
		// Cleared only now because CalcIntersect needed the previous set; copying element by
		// element keeps later changes to the caller's set out of this record.
		m_lastDyPacks.Clear();
		var dyc = dyPacks.Count;
		foreach (var item in dyPacks) {
			m_lastDyPacks.Add(item);
		}
    }

    public static void Reset() {
        m_currSceneID = -1;
		m_lastDyPacks.Clear();
    }


    public static void UnLoad() {
        Reset();
        DP_Battlefield.Single.SwapScene(0, null, null);
    }

    public static void AmbientSound() {
        // With no scene loaded there is no scene ID to hand the player.
        if (m_currSceneID < 0) { return; }
        var go = Component.FindObjectOfType(typeof(CM_AmbientSound)) as CM_AmbientSound;
        if (go == null) { go = MemoryManage.Create(new GameObject()).AddComponent<CM_AmbientSound>(); }
        go.sceneid = (int)m_currSceneID;
        go.Play();
    }
    
	public static int CurrSceneID { get { return m_currSceneID; } }
}
