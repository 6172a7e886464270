/*
 * Holds the game's sound and music settings in one lazily created instance, loading them from the
 * Cookies store when first built and writing all four values back after each accepted change.
 * Music volume changes are also pushed to the background music manager, while sound settings are
 * only stored and saved here.
 */
using UnityEngine;

public class EvreVikSetting
{
    /// <summary>
    /// Volumes default to 1 and both switches to on, and a default stays in place whenever the
    /// store has no saved value for that key.
    /// </summary>
    private float mMusicVolume = 1.0f;
    private float mSoundVolume = 1.0f;
    private bool mSoundEnable = true;
    private bool mMusicEnable = true;

    private EvreVikSetting()
    {
        LoadConfig();
    }
    private static EvreVikSetting mSingle = null;
    public static EvreVikSetting Single
    {
        get
        {
            if (mSingle == null)
            {
                mSingle = MemoryManage.Create<EvreVikSetting>(new EvreVikSetting());
            }
            return mSingle;
        }
    }


    public bool SoundEnable
    {
        get
        {
            return mSoundEnable;
        }
        set
        {
            mSoundEnable = value;
            // Switching sound sets its volume straight to 1 or 0 through the field, bypassing the
            // SoundVolume setter's enabled check.
            mSoundVolume = mSoundEnable ? 1.0f : 0;
            SaveConfig();
        }
    }

    public bool MusicEnable
    {
        get
        {
            return mMusicEnable;
        }
        set
        {
            mMusicEnable = value;
            // Goes through the MusicVolume property so the music manager receives the new volume,
            // 0 when switched off, at once.
            MusicVolume = mMusicEnable ? 1.0f : 0;
            SaveConfig();
        }
    }

    public float MusicVolume
    {
        get
        {
            return mMusicVolume;
        }
        set
        {
            mMusicVolume = value;
            MonoEX.SingletonAuto<BackgroundMusicManage>.Single.SetVolume(mMusicVolume);
            SaveConfig();
        }
    }

    public float SoundVolume
    {
        get
        {
            return mSoundVolume;
        }
        set
        {
            // While sound is off, writes are ignored and nothing is saved.
            if (mSoundEnable)
            {
                mSoundVolume = value;
                SaveConfig();
            }
        }
    }

    protected void LoadConfig()
    {
        if (Cookies.HasKey("SoundVolume"))
        {
            mSoundVolume = Cookies.GetFloat("SoundVolume");
        }
        if (Cookies.HasKey("SoundEnable"))
        {
            // Flags are stored as 1 or 0, and any other saved integer reads as false.
            mSoundEnable = 1 == Cookies.GetInt("SoundEnable");
        }
        if (Cookies.HasKey("MusicVolume"))
        {
            mMusicVolume = Cookies.GetFloat("MusicVolume");
        }
        if (Cookies.HasKey("MusicEnable"))
        {
            mMusicEnable = 1 == Cookies.GetInt("MusicEnable");
        }
    }

    protected void SaveConfig()
    {
        Cookies.SetFloat("MusicVolume", mMusicVolume);
        Cookies.SetFloat("SoundVolume", mSoundVolume);
        Cookies.SetInt("MusicEnable", mMusicEnable ? 1 : 0);
        Cookies.SetInt("SoundEnable", mSoundEnable ? 1 : 0);
        Cookies.Save();
    }
}
