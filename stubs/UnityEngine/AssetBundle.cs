// Stand-in for the Unity engine (UnityEngine.AssetBundle): a bundle is
// a zip archive. An entry ending in ".prefab" is a GameObject asset written as JSON (see PrefabJson), one ending in
// ".mat" a Material, one ending in ".wav" an AudioClip; any other entry
// loads as a TextAsset, or, when another engine type is asked for, as an empty object of that type with the entry's name.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public partial class AssetBundle : Object
    {
        ZipArchive m_Archive;
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(string name, Stream stream)
        {
            this.name = name;
            m_Archive = new ZipArchive(stream, ZipArchiveMode.Read);
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            try
            {
                return new AssetBundle(Path.GetFileName(path), new MemoryStream(File.ReadAllBytes(path)));
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + path + "'.");
                return null;
            }
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try
            {
                return new AssetBundle("", new MemoryStream(binary));
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
        }

        ZipArchiveEntry FindEntry(string assetName)
        {
            if (m_Archive == null || assetName == null) return null;
            string wanted = assetName.Replace('\\', '/');
            foreach (ZipArchiveEntry e in m_Archive.Entries)
                if (e.FullName.Length > 0 && !e.FullName.EndsWith("/") && string.Equals(e.FullName, wanted, StringComparison.OrdinalIgnoreCase))
                    return e;
            foreach (ZipArchiveEntry e in m_Archive.Entries)
                if (e.FullName.Length > 0 && !e.FullName.EndsWith("/") && string.Equals(AssetName(e.FullName), wanted, StringComparison.OrdinalIgnoreCase))
                    return e;
            return null;
        }

        static string AssetName(string entryName)
        {
            string file = entryName.Substring(entryName.LastIndexOf('/') + 1);
            int dot = file.IndexOf('.');
            return dot > 0 ? file.Substring(0, dot) : file;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public Object LoadAsset(string name, Type type)
        {
            ZipArchiveEntry entry = FindEntry(name);
            return entry == null ? null : Load(entry, type);
        }

        Object Load(ZipArchiveEntry entry, Type type)
        {
            string key = entry.FullName + "|" + type.FullName;
            Object asset;
            if (m_Loaded.TryGetValue(key, out asset) && asset) return asset;
            byte[] data;
            using (Stream s = entry.Open())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                data = ms.ToArray();
            }
            asset = AssetFromBytes(AssetName(entry.FullName), entry.FullName, data, type);
            if (asset != null) m_Loaded[key] = asset;
            return asset;
        }

        // Makes the asset of one file (bundle entry or Resources file) of the type asked for; null if it isn't one.
        internal static Object AssetFromBytes(string assetName, string fileName, byte[] data, Type type)
        {
            bool prefab = fileName.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase);
            if (prefab && (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type)))
            {
                GameObject go = PrefabJson.Read(data);
                if (typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
                return go;
            }
            if (prefab) return null;
            // A material entry (".mat") is a Material under the entry's name, whatever its text.
            if (fileName.EndsWith(".mat", StringComparison.OrdinalIgnoreCase))
                return type.IsAssignableFrom(typeof(Material)) ? new Material((Shader)null) { name = assetName } : null;
            // A sound entry (".wav") is an AudioClip under the entry's name; nothing is decoded.
            if (fileName.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
                return type.IsAssignableFrom(typeof(AudioClip)) ? new AudioClip { name = assetName } : null;
            if (type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(assetName, data);
            if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null
                && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                Object holder = (Object)Activator.CreateInstance(type);
                holder.name = assetName;
                return holder;
            }
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object asset in m_Loaded.Values)
                    if (asset) EngineLoop.DestroyNow(asset);
            m_Loaded.Clear();
            if (m_Archive != null) m_Archive.Dispose();
            m_Archive = null;
        }
    }
}
