/*
 * Builds and times one configured bundle of visual effects, sounds and shakes, looked up by
 * AudioFxID in the SData_AudioFx table. Start or an explicit ReStart clears the previous run,
 * loads the record, and lets InitTexiao, InitAudio and InitShake wrap each entry as an IFXObj.
 * AddObj schedules each wrapper with a start delay and a lifetime. ActiveObjOnce shows an entry
 * and arms its lifetime timer, and DestroyObjOnce removes it once that time is up. Update passes
 * the frame delta to tracked entries, and OnDestroy stops their pending timers.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using MonoEX;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

public class YQ2AudioFx : MonoBehaviour
{
    public int AudioFxID;
    /// <summary>
    /// When above zero, this replaces the per-entry LiveTime of every effect, sound and shake built
    /// by the next ReStart; zero or less keeps each entry's own value, so LiveTime 3 turns a 1.5 s
    /// entry into a 3 s one.
    /// </summary>
    public float LiveTime = 0;
    public float DirX = 0;
    public float DirZ = 0;
    /// <summary>
    /// Handed to each FXObj_Shake built in InitShake; Go fills it with whatever FindObjectOfType
    /// returns.
    /// </summary>
    public ShakeManage shakeManage;
    public YQ2BatchRender batchRender;

    /// <summary>
    /// Stays null until ReStart finds a record, which is how Start decides whether to build.
    /// </summary>
    private AudioFxInfo audioFxObj;

    /// <summary>
    /// Entries waiting on a start delay or a lifetime timer; entries with no delay that never
    /// expire are not kept here.
    /// </summary>
    private List<ActiveObj> m_Objects = new List<ActiveObj>();

    private void Start()
    {
        if (audioFxObj == null)
        {
            ReStart();
        }
    }

    /// <summary>
    /// Stops each tracked entry's timer, then forgets all entries; deathless entries already have a
    /// null timer and are just dropped.
    /// </summary>
    void StopTimers()
    {
        DebugD();
        if (m_Objects.Count > 0)
        {
            for (int i = m_Objects.Count, index = 0; index < i; index++)
            {
                var temp = m_Objects[index];

                if (temp.timer != null)
                {
                    temp.timer.Stop();
                }
            }

            m_Objects.Clear();
        }
    }

    void OnDestroy()
    {
        StopTimers();
    }

    /// <summary>
    /// Always tears down first, so calling it again replaces the previous run instead of stacking a
    /// second one.
    /// </summary>
    public void ReStart()
    {
        DebugD();
        StopTimers();
        if (transform.childCount > 0)
        {
            // Children are copied out first because destroying them while reading GetChild(i)
            // would shift later indices and skip every other child.
            var allchild = MemoryManage.Create<List<GameObject>>(new List<GameObject>());
            for (int i = 0; i < transform.childCount; i++)
            {
                var obj = transform.GetChild(i);
                allchild.Add(obj.gameObject);
            }

            for (int i = allchild.Count, index = 0; index < i; index++)
            {
                DestroyImmediate(allchild[index]);
            }
        }
        // Without the table, ReStart stops after clearing, leaving no children and audioFxObj at
        // its previous value.
        if (Singleton<SData_AudioFx>.Single == null)
        {
            return;
        }
        audioFxObj = Singleton<SData_AudioFx>.Single.Get(AudioFxID);

        if (audioFxObj != null)
        {
            InitTexiao();
            InitAudio();
            InitShake();
        }
    }

    /// <summary>
    /// Sets the ID, a direction of (1, 0) and shakeManage, but does not build anything: a component
    /// whose Start has not run yet builds on Start, otherwise the caller must call ReStart.
    /// </summary>
    public static YQ2AudioFx Go(GameObject obj, int AudioFxID)
    {
        var temp = obj.AutoInstance<YQ2AudioFx>();

        temp.AudioFxID = AudioFxID;
        temp.DirX = 1;
        temp.DirZ = 0;

        temp.shakeManage = FindObjectOfType<ShakeManage>();
        return temp;
    }

    /// <summary>
    /// Collects every TexiaoName of the Lizi entries in config order, keeping duplicates; an
    /// unknown ID gives an empty list.
    /// </summary>
    public static List<string> GetPacks(int AudioFxID)
    {
        var result = MemoryManage.Create<List<string>>(new List<string>());

        var obj = Singleton<SData_AudioFx>.Single.Get(AudioFxID);
        if (obj == null)
        {
            return result;
        }
        foreach (var temp in obj.Texiaos)
        {
            if (temp.ZiyuanType == ZiyuanTypeEnum.Lizi)
            {
                for (int i = temp.TexiaoName.Length, index = 0; index < i; index++)
                {
                    result.Add(temp.TexiaoName[index]);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Every tracked entry gets the delta, including ones still hidden behind their start delay.
    /// </summary>
    void Update()
    {
        DebugD();
        if (m_Objects.Count > 0)
        {
            float fTimeDelta = Time.deltaTime;

            for (int i = m_Objects.Count, index = 0; index < i; index++)
            {
                var temp = m_Objects[index];
                temp.obj.Update(fTimeDelta);
            }
        }
    }

    void InitShake()
    {
        var listVibration = audioFxObj.Vibrations;
        for (int i = listVibration.Length, index = 0; index < i; index++)
        {
            var temp = listVibration[index];
            // Vibrations use StartTime and never expire when their mode is Loop.
            float live = LiveTime > 0
                ? (float) LiveTime
                : (float) temp.LiveTime;
            AddObj(MemoryManage.Create<FXObj_Shake>(new FXObj_Shake(shakeManage, temp)),
                temp.StartTime,
                live, temp.AnimMode == VibrationAnimMode.Loop);
        }
    }

    int DebugD()
    {
        var result = 0;
        if (AudioFxID == 300361)
        {
            result = 1;
        }
        return result;
    }

    void InitAudio()
    {
        var listAudio = audioFxObj.Audios;
        int count = listAudio.Length;
        DebugD();
        for (int it = 0; it < count; it++)
        {
            var temp = listAudio[it];
            float live = LiveTime > 0
                ? (float) LiveTime
                : (float) temp.LiveTime;

            // A value of 2 loads from the shared "uisound" pack; any other value expects a pack
            // named after the sound itself, so Sound "hit" loads clip "hit" from pack "hit".
            var packName = temp.m2Dor3D == 2 ? "uisound" : temp.Sound;

            Packet mPacketInfo = Packet.GetPacket(packName);
            if (mPacketInfo == null)
            {
                Debug.LogWarning(string.Format("不存在的音效包 [{0}]", packName));
                continue;
            }

            var audioclip = mPacketInfo.Load(temp.Sound) as AudioClip;
            if (audioclip == null)
            {
                Debug.LogWarning(string.Format("不存在的音效 {0}->{1}", packName, temp.Sound));
                continue;
            }

            // Each sound gets its own child object at the effect's origin, so ReStart's child
            // cleanup removes it too.
            var gameObj = MemoryManage.Create<GameObject>(new GameObject());
            gameObj.transform.parent = this.transform;
            gameObj.transform.localPosition = Vector3.zero;
            gameObj.transform.localRotation = Quaternion.identity;

            var audio = gameObj.AddComponent<AudioSource>();
            audio.clip = audioclip;
            // LiveLoop loops the clip but is not passed as deathless below, so a 0.4 s clip with
            // live 2 repeats about five times before the object is destroyed.
            audio.loop = temp.AnimMode == AudioAnimMode.Loop ||
                         temp.AnimMode == AudioAnimMode.LiveLoop;
            // Only 3 gives fully 3D sound; 2 and every other value play as 2D.
            audio.spatialBlend = temp.m2Dor3D == 3 ? 1 : 0;
            audio.minDistance = 500;
            audio.maxDistance = 40000;
            // Volume is read once here, so later setting changes don't reach this source.
            audio.volume = EvreVikSetting.Single.SoundVolume;
            audio.dopplerLevel = 0f;

            AddObj(MemoryManage.Create<FXObj_GameObject>(new FXObj_GameObject(gameObj)), temp.SoundStart, live,
                temp.AnimMode == AudioAnimMode.Loop);
        }
    }

    void InitTexiao()
    {
        var listTexiao = audioFxObj.Texiaos;
        for (int i = listTexiao.Length, index = 0; index < i; index++)
        {
            var temp = listTexiao[index];
            float live = LiveTime > 0
                ? (float) LiveTime
                : (float) temp.LiveTime;
            GameObject preObj = null;
            switch (temp.ZiyuanType)
            {
                case ZiyuanTypeEnum.Jianyu:
                    // Arrow assets always come from the "gongjian" pack; a missing pack or asset
                    // logs a warning and skips only this entry.
                    var mPacketInfo = Packet.GetPacket("gongjian");
                    var preT = mPacketInfo == null ? null : mPacketInfo.Load(temp.TexiaoName[0]) as GameObject;
                    if (preT == null)
                    {
                        Debug.LogWarning("装载弓箭失败 " + temp.TexiaoName[0]);
                        break;
                    }
                    preObj = preT.InstantiateFromPreobj(gameObject);

                    preObj.transform.localRotation = Quaternion.identity;
                    preObj.transform.localPosition =
                        MemoryManage.Create<Vector3>(new Vector3(temp.OffSetX, temp.OffSetY, temp.OffSetZ));
                    // Keeps the prefab's own scale, unlike the Lizi branch, which forces unit
                    // scale.
                    preObj.transform.localScale = preT.transform.localScale;
                    preObj.AutoInstance<YQ2ArrowDirection>();


                    // In this branch the deathless test is always true, so arrows never expire,
                    // and with StartTime 0 they are not tracked at all.
                    AddObj(MemoryManage.Create<FXObj_GameObject>(new FXObj_GameObject(preObj)), temp.StartTime, live,
                        temp.ZiyuanType == ZiyuanTypeEnum.Jianyu || temp.AnimMode == TexiaoAnimMode.Loop);
                    break;
                case ZiyuanTypeEnum.Lizi:
                    if (temp.TexiaoName.Length > 0)
                    {
                        // Any exception while loading or placing, including a null from a
                        // non-GameObject asset, is logged and skips only this entry.
                        try
                        {
                            // The first name serves as both the pack name and the asset name
                            // inside it.
                            string packName = temp.TexiaoName[0];
                            Packet mPacketInfo2 = Packet.GetPacket(packName);
                            if (mPacketInfo2 != null)
                            {
                                var pre = mPacketInfo2.Load(packName) as GameObject;

                                preObj = pre.InstantiateFromPreobj(gameObject);


                                if (temp.AnimMode == TexiaoAnimMode.Scale)
                                {
                                    // Passes 1/live as the play speed, for example 0.5 when live
                                    // is 2.
                                    ParticleSystemEX.SetParticleSystemPlaySpeed(preObj, 1 / live);
                                }

                                preObj.transform.localRotation = Quaternion.identity;
                                preObj.transform.localPosition = new Vector3(temp.OffSetX, temp.OffSetY,
                                    temp.OffSetZ);
                                preObj.transform.localScale = Vector3.one;

                                AddObj(MemoryManage.Create<FXObj_GameObject>(new FXObj_GameObject(preObj)),
                                    temp.StartTime, live,
                                    temp.ZiyuanType == ZiyuanTypeEnum.Jianyu ||
                                    temp.AnimMode == TexiaoAnimMode.Loop);
                            }
                            else
                            {
                                Debug.LogWarning("装载粒子失败,未找到资源包 " + packName);
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.LogWarning("装载粒子失败 " + temp.TexiaoName[0]);
                        }
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Entries with no delay that never expire are only shown and left untracked. Every other entry
    /// is tracked: a positive delay hides it until its timer fires, and zero or a negative delay
    /// shows it at once. For example, startTime 0.5, live 2 and not deathless mean hidden for 0.5
    /// s, then visible, then destroyed at 2.5 s.
    /// </summary>
    void AddObj(IFXObj obj, float startTime, float live, bool deathless)
    {
        if (startTime == 0 && deathless)
        {
            obj.SetActive(true);
            return;
        }

        var aobj = MemoryManage.Create<ActiveObj>(new ActiveObj()
        {
            startTime = startTime,
            live = live,
            obj = obj,
            Deathless = deathless
        });
        m_Objects.Add(aobj);

        if (startTime > 0)
        {
            obj.SetActive(false);

            if (aobj.timer == null)
            {
                aobj.timer = new QKTimer();
            }

            aobj.timer.Start((float) startTime, () => { ActiveObjOnce(aobj); });
        }
        else
        {
            ActiveObjOnce(aobj);
        }
    }

    /// <summary>
    /// Shows the object and adds it to the list when it needs per-frame Update and is not already
    /// held there. Mortal entries
    /// reuse the same timer to destroy themselves after live seconds.
    /// </summary>
    void ActiveObjOnce(ActiveObj aobj)
    {
        aobj.obj.SetActive(true);
        if (aobj.obj.NeedUpdate && !m_Objects.Contains(aobj))
        {
            m_Objects.Add(aobj);
        }

        if (!aobj.Deathless)
        {
            if (aobj.timer == null)
            {
                aobj.timer = new QKTimer();
            }

            // The timer that ran the start delay is restarted here for the lifetime.
            aobj.timer.Start((float) aobj.live, () => { DestroyObjOnce(aobj); });
        }
        else
        {
            // Dropping the timer leaves StopTimers nothing to stop for deathless entries.
            aobj.timer = null;
        }
    }

    /// <summary>
    /// Lifetime timer callback: destroys the effect, untracks it and clears its timer.
    /// </summary>
    void DestroyObjOnce(ActiveObj aobj)
    {
        aobj.obj.Destroy();
        m_Objects.Remove(aobj);
        aobj.timer = null;
    }

    /// <summary>
    /// Per-entry state shared by AddObj, the timer callbacks and Update.
    /// </summary>
    class ActiveObj
    {
        public float startTime;
        public float live;
        public IFXObj obj;
        public bool Deathless;
        public QKTimer timer;
    }
}
