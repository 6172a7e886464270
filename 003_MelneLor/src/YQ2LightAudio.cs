/*
 * Plays the sound looked up by AudioID on an AudioSource on this GameObject. This runs at Start,
 * or again via the ReStart context-menu entry. A missing data row returns silently, while a
 * missing pack or clip logs a warning and plays nothing.
 */
using UnityEngine;

public class YQ2LightAudio : MonoBehaviour {

    public int AudioID;

    private AudioInfo audioObj;

	// Use this for initialization
	void Start () {
        if (audioObj == null)
        {
            ReStart();
        }
	}

    [ContextMenu("ReStart")]
    public void ReStart()
    {
        InitAudio();
    }

    void InitAudio()
    {
        AudioInfo data = MonoEX.Singleton<SData_Audio>.Single.Get(AudioID);

        if (data == null)
        {
            return;
        }

        //如果存活时间超过30s那截取为30s
        float liveTime = data.LiveTime > 30 ? 30 : data.LiveTime;

        // Type 2 sounds load from the shared "uisound" pack, and all others from a pack named
        // after the sound itself.
        string sAudioPackName = data.m2Dor3D == 2 ? "uisound" : data.Sound;

        //播放音效
        Packet p = Packet.GetPacket(sAudioPackName);

        //可能不存在的音效
        if (p == null)
        {
            Debug.LogWarning(string.Format("不存在的音效包 [{0}]", sAudioPackName));
            return;
        }

        AudioClip clip = p.Load(data.Sound) as AudioClip;

        //可能不存在的音效
        if (clip == null)
        {
            Debug.LogWarning(string.Format("不存在的音效 {0}->{1}", sAudioPackName, data.Sound));
            return;
        }

        AudioSource audioSource = GameObjectExtension.AutoInstance<AudioSource>(gameObject);

        // spatialBlend is 1 (fully 3D) only when m2Dor3D is 3. Any other value plays the clip as
        // 2D.
        audioSource.clip = clip; audioSource.loop = false; audioSource.spatialBlend = data.m2Dor3D == 3 ? 1 : 0;
        audioSource.minDistance = 500; audioSource.maxDistance = 40000;
        // Volume is read once when the clip starts, so later changes to the setting do not reach a
        // clip that is already playing.
        audioSource.volume = EvreVikSetting.Single.SoundVolume;
        audioSource.dopplerLevel = 0.0f;
        audioSource.time = 0.0f;

        audioSource.Play();
    }
}
