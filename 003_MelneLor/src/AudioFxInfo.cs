/*
 * Builds one audio-visual effect entry from a table row by collecting up to three lists of
 * positive ids, for effects, sounds and vibrations, and later resolves them into linked records.
 * FillFieldIndex must run first, because the constructor reads cells through the static column
 * indexes it fills. BuildLinks then looks each id up in SData_Texiao, SData_Audio and
 * SData_Vibration, so those tables must already hold their rows. BuildLinks also derives LiveTime
 * from the linked records' own LiveTime and AnimMode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioFxInfo
{
    internal static short IID;
    internal static short IVibration;
    internal static short ITexiao1;
    internal static short ITexiao2;
    internal static short ITexiao3;
    internal static short IAudio1;
    internal static short IAudio2;

    internal static short IAvatarStyle1;
    public readonly int ID;
    int[] TexiaoID;
    public TexiaoInfo[] Texiaos;

    readonly int[] AudioID;
    public readonly short AvatarStyle1;
    public AudioInfo[] Audios;
    readonly int[] VibrationID;
    public VibrationInfo[] Vibrations;

    /// <summary>
    /// One scratch list is cleared and reused for all three id groups. Each group is copied out
    /// with ToArray before the next Clear, so the arrays do not share storage.
    /// </summary>
    List<int> tmpID = PrivaLix.Create(new List<int>());
    public float LiveTime = 100000000;
    public AudioFxInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        tmpID.Clear();
        var vib = reader.GetS(IVibration, row);
        if (!string.IsNullOrEmpty(vib))
        {
            // The cell holds ids split by '|', and ids of 0 or below are dropped, so "3|0|7" gives
            // [3, 7]. If int.Parse throws, ids already added are kept and the error is logged. For
            // example, "3|x|7" keeps only 3.
            try
            {
                //震动 
                string[] vfx = vib.Split('|');
                //震动特效 - 特效ID|...
                Array.ForEach(vfx, (v) => { var id = int.Parse(v); if (id > 0) tmpID.Add(id); });
            }
            catch (Exception)
            {
                CLog.LogError(string.Format("AudioFx.Vibration 填写有误 ID:{0}", ID));
            }
        }

        VibrationID = tmpID.ToArray();

        var tex1 = reader.GetI32(ITexiao1, row);
        var tex2 = reader.GetI32(ITexiao2, row);
        var tex3 = reader.GetS(ITexiao3, row);
        tmpID.Clear();

        // The effect order is Texiao1, then Texiao2, then every positive id in Texiao3.
        if (tex1 > 0)
            tmpID.Add(tex1);
        if (tex2 > 0)
            tmpID.Add(tex2);
        if (!string.IsNullOrEmpty(tex3))
        {
            try
            {
                //特效
                string[] tex = tex3.Split('|');
                //特效ID|...
                Array.ForEach(tex, (v) => { var id = int.Parse(v); if (id > 0) tmpID.Add(id); });
            }
            catch (Exception)
            {
                CLog.LogError(string.Format("AudioFx.Texiao3 填写有误 ID:{0}", ID));
            }
        }

        TexiaoID = tmpID.ToArray();
        AvatarStyle1 = reader.GetI16(IAvatarStyle1, row);
        var audio1 = reader.GetI32(IAudio1, row);
        var audio2 = reader.GetS(IAudio2, row);
        tmpID.Clear();
        if (audio1 > 0)
            tmpID.Add(audio1);
        if (!string.IsNullOrEmpty(audio2))
        {
            try
            {
                //音效 
                string[] aud = audio2.Split('|');
                Array.ForEach(aud, (v) => { var id = int.Parse(v); if (id > 0) tmpID.Add(id); });
            }
            catch (Exception)
            {
                CLog.LogError(string.Format("AudioFx.Audio2 填写有误 ID:{0}", ID));
            }
        }
        AudioID = tmpID.ToArray();
    }

    /// <summary>
    /// Each row constructor uses these indexes, so this must be called once per reader before any
    /// AudioFxInfo is built.
    /// </summary>
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IVibration = reader.ColumnName2Index("Vibration");
        ITexiao1 = reader.ColumnName2Index("Texiao1");
        ITexiao2 = reader.ColumnName2Index("Texiao2");
        ITexiao3 = reader.ColumnName2Index("Texiao3");
        IAudio1 = reader.ColumnName2Index("Audio1");
        IAudio2 = reader.ColumnName2Index("Audio2");
        IAvatarStyle1 = reader.ColumnName2Index("AvatarStyle1");
    }
    public void BuildLinks()
    {
        // live keeps the largest LiveTime over every linked effect, sound and vibration. For
        // example, an effect at 1.5 and a sound at 3.0 give 3.0.
        float live = 0f;
        //======================textiao
        Texiaos = PrivaLix.Create(new TexiaoInfo[TexiaoID.Length]);
        {
            var i = 0;
            Array.ForEach(TexiaoID, (id) =>
            {
                // An unknown id leaves a null slot at the same index as its id, so the linked
                // arrays always match the id arrays in length.
                var a = Texiaos[i++] = SData_Texiao.Single.Get(id);
                if (a == null)
                {
                    CLog.LogError(string.Format("AudioFx 不存在的特效ID:{0}", id));
                }
                else
                {
                    if (a.LiveTime > live) live = a.LiveTime;
                    // Any looping record forces the large value. A later record with a smaller
                    // LiveTime cannot lower it, because only larger values replace live.
                    if (a.AnimMode == TexiaoAnimMode.Loop) live = 100000000;
                }
        }
        );
        }
        //========================audio
        Audios = PrivaLix.Create(new AudioInfo[AudioID.Length]);
        {
            var i = 0;
            Array.ForEach(AudioID, (id) =>
            {
                var a = Audios[i++] = SData_Audio.Single.Get(id);
                if (a == null)
                {
                    CLog.LogError(string.Format("AudioFx 不存在的音效ID:{0}", id));
                    return;
                }
                var tmp = a.LiveTime;
                if (tmp > live)
                    live = tmp;
                if (a.AnimMode == AudioAnimMode.Loop) live = 100000000;
            });
        }
        //=========================vibration

        Vibrations = PrivaLix.Create(new VibrationInfo[VibrationID.Length]);
        {
            var i = 0;
            Array.ForEach(VibrationID, (id) =>
            {
                var a = Vibrations[i++] = SData_Vibration.Single.Get(id);
                if (a == null)
                {
                    CLog.LogError(string.Format("AudioFx 不存在的震动ID:{0}", id));
                    return;
                }
                if (a.LiveTime > live) live = a.LiveTime;
                if (a.AnimMode == VibrationAnimMode.Loop) live = 100000000;
            });
        }


        // live starts at 0 and only grows, so the computed value always replaces the field. A row
        // that links nothing ends with LiveTime 0, not the initial 100000000.
        if (live >= 0f)
            LiveTime = live;
    }

    /// <summary>
    /// Appends the static column indexes and then every field in turn. Audio and vibration records
    /// add their own conStr text, and null slots are skipped.
    /// </summary>
    public System.Text.StringBuilder conStr()
    {
        System.Text.StringBuilder b = new System.Text.StringBuilder();
        b.Append(IID);
        b.Append(IVibration);
        b.Append(ITexiao1);
        b.Append(ITexiao2);
        b.Append(ITexiao3);
        b.Append(IAudio1);
        b.Append(IAudio2);
        b.Append(IAvatarStyle1);
        b.Append(tmpID);
        b.Append(ID);


        for (int i = 0; i < (TexiaoID != null ? TexiaoID.Length : 0); i++)
            b.Append(TexiaoID[i]);
        for (int i = 0; i < (Texiaos != null ? Texiaos.Length : 0); i++)
            b.Append(Texiaos[i]);
        for (int i = 0; i < (AudioID != null ? AudioID.Length : 0); i++)
            b.Append(AudioID[i]);
        b.Append(AvatarStyle1);
        for (int i = 0; i < (Audios != null ? Audios.Length : 0); i++)
            if (Audios[i] != null) b.Append((Audios[i]).conStr());
        for (int i = 0; i < (VibrationID != null ? VibrationID.Length : 0); i++)
            b.Append(VibrationID[i]);
        for (int i = 0; i < (Vibrations != null ? Vibrations.Length : 0); i++)
            if (Vibrations[i] != null) b.Append((Vibrations[i]).conStr());
        b.Append(LiveTime);

        return b;
    }
}
