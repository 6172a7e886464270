using System.Collections;
using UnityEngine;

/// <summary>
/// The background music: one looping source that survives scene loads. Play loads the clip from its
/// packet and fades it in over fadeTime seconds (fading out the one before); Stop fades it out;
/// SetVolume sets the full volume; OnSceneJumpDone starts the music again after a scene load.
/// </summary>
public class BackgroundMusicManage : MonoEX.SingletonAuto<BackgroundMusicManage>
{
    public static BackgroundMusicManage LuaSingle { get { return Single; } }

    AudioSource m_Source;
    float m_Volume = 1f;
    int m_Version = 0;

    AudioSource Source
    {
        get
        {
            if (m_Source == null)
            {
                GameObject go = new GameObject("BackgroundMusic");
                GameObject.DontDestroyOnLoad(go);
                m_Source = go.AddComponent<AudioSource>();
                m_Source.loop = true;
            }
            return m_Source;
        }
    }

    public void SetVolume(float volume)
    {
        m_Volume = volume;
        Source.volume = volume;
    }

    public void Play(string packName, string clipName, float fadeTime)
    {
        Play(packName, clipName, fadeTime, true);
    }

    public void Play(string packName, string clipName, float fadeTime, bool loop)
    {
        GameCoroutine.StartCoroutine(coPlay(++m_Version, packName, clipName, fadeTime, loop));
    }

    IEnumerator coPlay(int version, string packName, string clipName, float fadeTime, bool loop)
    {
        Packet packet = Packet.LoadPacket(packName);
        while (!packet.Ready) yield return null;
        if (Source.isPlaying) yield return coFade(version, Source.volume, 0f, fadeTime);
        if (version != m_Version) yield break;
        Source.clip = packet.LoadAsset<AudioClip>(clipName);
        Source.loop = loop;
        Source.Play();
        yield return coFade(version, 0f, m_Volume, fadeTime);
    }

    public void Stop(float fadeTime)
    {
        GameCoroutine.StartCoroutine(coStop(++m_Version, fadeTime));
    }

    IEnumerator coStop(int version, float fadeTime)
    {
        yield return coFade(version, Source.volume, 0f, fadeTime);
        if (version == m_Version) Source.Stop();
    }

    IEnumerator coFade(int version, float from, float to, float time)
    {
        for (float t = 0; t < time && version == m_Version; t += Time.deltaTime)
        {
            Source.volume = Mathf.Lerp(from, to, t / time);
            yield return null;
        }
        if (version == m_Version) Source.volume = to;
    }

    public void OnSceneJumpDone()
    {
        if (Source.clip != null && !Source.isPlaying) Source.Play();
    }
}
