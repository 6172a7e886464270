/*
 * Loads the Lua script packets through a PacketLoader and answers requests for Lua source by name.
 * LoadFiles builds the loader over six pack names and keeps a reference to each packet, and IsDone
 * then reports the loader's readiness. GetCode and GetCodeBytes reduce a path to a lookup key and
 * try the packets in a fixed order. They return the first hit, or log an error and return null.
 * UnloadScriptPacks releases the loader and clears every packet field, so LoadFiles must run again
 * before later lookups can succeed.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

class SData_LuaDirList
{
    Packet m_scriptPack;
    Packet m_tabsPack;
    Packet m_libsPack;
    Packet m_packScript;
    Packet m_toLuaPack;
    Packet m_zblualibsPack;

    /// <summary>
    /// Set only by LoadFiles; while it is null, IsDone reports false and UnloadScriptPacks would
    /// throw.
    /// </summary>
    PacketLoader mPacketLoader;
    public void LoadFiles()
    {
        var name = MemoryManage.Create<List<string>>(new List<string>());
        name.Add("pack_script");
        name.Add("script");
        name.Add("lualibs");
        name.Add("tabs");
        name.Add("tolua");
        name.Add("zblualibs");
        mPacketLoader = PacketLoader.BuildLoader(PackType.Script, name, this);

        m_packScript = Packet.GetPacket(PackType.Script, "pack_script");
        m_libsPack = Packet.GetPacket(PackType.Script, "lualibs");
        m_scriptPack = Packet.GetPacket(PackType.Script, "script");
        m_tabsPack = Packet.GetPacket(PackType.Script, "tabs");
        m_toLuaPack = Packet.GetPacket(PackType.Script, "tolua");
        m_zblualibsPack = Packet.GetPacket(PackType.Script, "zblualibs");
    }
    public bool IsDone
    {
        get
        {
            if (mPacketLoader != null)
                return mPacketLoader.Ready;
            return false;
        }
    }
    public string GetCode(string _path)
    {
        // The key is the text after the last '/', so "ui/main.lua" gives "main.lua". With no
        // slash, or one only at index 0, the key is the text after the last '.', so "ui.main"
        // gives "main"; failing both, it is the whole path.
        int n = _path.LastIndexOf('/');
        string tune;
        if (n > 0)
            tune = _path.Substring(n + 1);
        else
        {
            n = _path.LastIndexOf('.');
            if (n > 0)
                tune = _path.Substring(n + 1);
            else
                tune = _path;
        }

        // The script packet's presence gates the whole lookup. After it, tabs, lualibs and tolua
        // are tried in that order, and this method does not search zblualibs.
        if (m_scriptPack != null)
        {
            string riff = null;
            if (riff == null)
            {
                riff = m_scriptPack.LoadString(tune);
            }
            if (riff == null)
            {
                riff = m_tabsPack.LoadString(tune);
            }
            if (riff == null)
            {
                riff = m_libsPack.LoadString(tune);
            }
            if (riff == null)
            {
                riff = m_toLuaPack.LoadString(tune);
            }
            if (riff == null)
            {
                ULDebug.LogError("Lua 装载失败 " + tune);
            }
            return riff;
        }
        ULDebug.LogError("Lua 装载失败 " + tune);
        return null;
    }
    public byte[] GetCodeBytes(string _path)
    {
        // Unlike GetCode, this key keeps the name and drops the ".lua" suffix: "ui/main.lua" and
        // "main.lua" both give "main". A name without ".lua", or one that starts with it, is kept
        // as it is.
        int n = _path.LastIndexOf('/');
        string tune;
        if (n > 0)
        {
            tune = _path.Substring(n + 1);
            n = tune.LastIndexOf(".lua");
            if (n > 0)
            {
                tune = tune.Substring(0, n);
            }
        }
        else
        {
            n = _path.LastIndexOf(".lua");
            if (n > 0)
            {
                tune = _path.Substring(0, n);
            }
            else
            {
                tune = _path;
            }
        }

        if (m_scriptPack != null)
        {
            byte[] riff = null;
            if (riff == null)
            {
                riff = m_scriptPack.LoadBytes(tune);
            }
            if (riff == null)
            {
                riff = m_tabsPack.LoadBytes(tune);
            }
            if (riff == null)
            {
                riff = m_libsPack.LoadBytes(tune);
            }
            if (riff == null)
            {
                riff = m_toLuaPack.LoadBytes(tune);
            }
            if (riff == null)
            {
                // The bytes lookup adds zblualibs as the fifth and last packet tried.
                riff = m_zblualibsPack.LoadBytes(tune);
            }
            if (riff == null)
            {
                ULDebug.LogError("Lua 装载失败 " + tune);
            }
            return riff;
        }
        else
        {
            ULDebug.LogError("Lua 装载失败  m_scriptPack == null" + tune);
            return null;
        }
    }
    /// <summary>
    /// Needs a prior LoadFiles, since mPacketLoader is dereferenced; afterwards every lookup takes
    /// the null branch and returns null.
    /// </summary>
    public void UnloadScriptPacks()
    {
        mPacketLoader.UnLoad();
        m_scriptPack = null;
        m_tabsPack = null;
        m_libsPack = null;
        m_packScript = null;
        m_toLuaPack = null;
        m_zblualibsPack = null;
    }
}
