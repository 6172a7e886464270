// Stand-in for the Unity engine (UnityEngine.Resources): assets read from the player's resource folder
// (EngineLoop.SetDataPaths). Resources.Load("UI/Wnd") reads the file UI/Wnd.<any extension> there: a ".prefab" file
// is a GameObject asset in the JSON form that PrefabJson reads, any other file a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed partial class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static string Folder { get { return Application.s_ResourcesPath ?? Path.Combine(Application.dataPath, "Resources"); } }

        static IEnumerable<string> FilesOf(string path)
        {
            string full = Path.Combine(Folder, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) yield break;
            string stem = Path.GetFileName(full);
            foreach (string file in Directory.GetFiles(dir))
            {
                string name = Path.GetFileName(file);
                int dot = name.IndexOf('.');
                if (string.Equals(dot > 0 ? name.Substring(0, dot) : name, stem, StringComparison.OrdinalIgnoreCase))
                    yield return file;
            }
        }

        static Object LoadFile(string file, Type type)
        {
            string key = file + "|" + type.FullName;
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset) && asset) return asset;
            string name = Path.GetFileName(file);
            int dot = name.IndexOf('.');
            asset = AssetBundle.AssetFromBytes(dot > 0 ? name.Substring(0, dot) : name, name, File.ReadAllBytes(file), type);
            if (asset != null) s_Loaded[key] = asset;
            return asset;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            foreach (string file in FilesOf(path))
            {
                Object asset = LoadFile(file, systemTypeInstance);
                if (asset != null && systemTypeInstance.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> result = new List<Object>();
            string dir = Path.Combine(Folder, path.Replace('\\', '/'));
            if (!Directory.Exists(dir)) return result.ToArray();
            List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
            {
                Object asset = LoadFile(file, systemTypeInstance);
                if (asset != null && systemTypeInstance.IsInstanceOfType(asset)) result.Add(asset);
            }
            return result.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Unlike Unity, where the unload runs over later frames, this stub only empties the
            // load cache, so the next Load reads the file again, and it returns an operation that
            // has already finished.
            s_Loaded.Clear();
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }
    }
}
