/*
 * Keeps one PacketLoader per scene name, shared by Load and ManualLoadDyDependPacks, so packets
 * requested for a scene gather in one loader until Unload releases them all at once. Both loads
 * run as coroutines that wait frame by frame for the loader to be Ready. RegScene replaces any
 * earlier dependency list for the same name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene loading: each scene is registered with the packets it depends on (RegScene); Load
/// loads those packets, then the scene; Unload drops the scene and its packets. Packets added to a
/// loaded scene (ManualLoadDyDependPacks) are kept with it until removed or unloaded.
/// </summary>
public class SceneManage
{
    public static SceneManage Single { get { return MonoEX.SingletonAuto<SceneManage>.Single; } }

    Dictionary<string, string[]> m_Depends = new Dictionary<string, string[]>();
    Dictionary<string, PacketLoader> m_Loaders = new Dictionary<string, PacketLoader>();

    public void RegScene(string levelName, string[] depend)
    {
        m_Depends[levelName] = depend;
    }

    /// <summary>
    /// onProgress gets 0..1 while the packets load; onDone runs once the scene is loaded.
    /// </summary>
    public void Load(string sceneName, List<string> dyPacks, LoadSceneMode mode, Action onDone, Action<float> onProgress, bool additive)
    {
        GameCoroutine.StartCoroutine(coLoad(sceneName, dyPacks, mode, onDone, onProgress));
    }

    IEnumerator coLoad(string sceneName, List<string> dyPacks, LoadSceneMode mode, Action onDone, Action<float> onProgress)
    {
        List<string> packs = new List<string>();
        string[] depend;
        // Registered dependencies come first, then the extra packets; an unregistered scene loads
        // only the extra ones.
        if (m_Depends.TryGetValue(sceneName, out depend)) packs.AddRange(depend);
        if (dyPacks != null) packs.AddRange(dyPacks);
        PacketLoader loader = LoadPacks(sceneName, packs);
        // Progress is reported once per frame while waiting; a loader that is already Ready
        // reports nothing here.
        while (!loader.Ready)
        {
            if (onProgress != null) onProgress(loader.Progress);
            yield return null;
        }
        UnityEngine.AsyncOperation op = SceneManager.LoadSceneAsync(sceneName, mode);
        while (!op.isDone) yield return null;
        // The value 1 is reported only after the scene itself has finished loading.
        if (onProgress != null) onProgress(1f);
        if (onDone != null) onDone();
    }

    public void Unload(string sceneName)
    {
        // Packets are released even when the scene was not loaded.
        if (SceneManager.GetSceneByName(sceneName).isLoaded) SceneManager.UnloadSceneAsync(sceneName);
        PacketLoader loader;
        if (m_Loaders.TryGetValue(sceneName, out loader))
        {
            loader.UnLoad();
            m_Loaders.Remove(sceneName);
        }
    }

    public void ManualLoadDyDependPacks(string levelName, List<string> packs, Action<bool> onDone)
    {
        GameCoroutine.StartCoroutine(coManualLoad(levelName, packs, onDone));
    }

    IEnumerator coManualLoad(string levelName, List<string> packs, Action<bool> onDone)
    {
        PacketLoader loader = LoadPacks(levelName, packs);
        while (!loader.Ready) yield return null;
        // onDone receives true when the loader reports no error.
        if (onDone != null) onDone(!loader.HasError);
    }

    public void ManualUnLoadDependPacks(string levelName, string pack)
    {
        PacketLoader loader;
        if (m_Loaders.TryGetValue(levelName, out loader)) loader.UnLoadPacket(pack);
    }

    PacketLoader LoadPacks(string levelName, List<string> packs)
    {
        PacketLoader loader;
        // A second request for the same scene adds its packets to the existing loader instead of
        // building another.
        if (m_Loaders.TryGetValue(levelName, out loader))
        {
            loader.AddPackets(PackType.Res, packs);
        }
        else
        {
            loader = PacketLoader.BuildLoader(PackType.Res, packs, this);
            m_Loaders[levelName] = loader;
        }
        return loader;
    }
}
