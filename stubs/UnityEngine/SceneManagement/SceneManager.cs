// Stand-in for the Unity engine (UnityEngine.SceneManagement.SceneManager, LoadSceneMode): scenes have no content
// here, so loading a scene by name makes a new empty scene. Single mode unloads the other scenes (destroying their
// objects, except those kept by DontDestroyOnLoad); Additive adds it. Loads take effect at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public partial struct Scene
    {
        public bool isLoaded { get { SceneManager.SceneInfo info = SceneManager.Info(m_Handle); return info != null && info.loaded; } }
    }

    public partial class SceneManager
    {
        internal sealed class SceneInfo
        {
            public int handle;
            public string name;
            public bool loaded;
        }

        /// <summary>
        /// Play starts with one loaded scene named Main with handle 1, whatever scene a Unity build
        /// would open first.
        /// </summary>
        static readonly List<SceneInfo> s_Scenes = new List<SceneInfo> { new SceneInfo { handle = 1, name = "Main", loaded = true } };
        static readonly List<Action> s_Pending = new List<Action>();
        static int s_NextHandle = 1;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static SceneInfo Info(int handle)
        {
            foreach (SceneInfo s in s_Scenes)
                if (s.handle == handle) return s;
            return null;
        }

        public static Scene GetActiveScene() { return new Scene(EngineLoop.s_ActiveScene); }

        public static Scene GetSceneByName(string name)
        {
            foreach (SceneInfo s in s_Scenes)
                if (s.name == name) return new Scene(s.handle);
            return new Scene(0);
        }

        public static bool SetActiveScene(Scene scene)
        {
            SceneInfo info = Info(scene.handle);
            if (info == null || !info.loaded) return false;
            Scene previous = GetActiveScene();
            EngineLoop.s_ActiveScene = scene.handle;
            Action<Scene, Scene> handler = activeSceneChanged;
            if (handler != null && previous != scene) handler(previous, scene);
            return true;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            s_Pending.Add(() =>
            {
                if (mode == LoadSceneMode.Single)
                    foreach (SceneInfo s in s_Scenes.ToArray()) Unload(s);
                SceneInfo info = new SceneInfo { handle = ++s_NextHandle, name = sceneName, loaded = true };
                s_Scenes.Add(info);
                Scene scene = new Scene(info.handle);
                if (mode == LoadSceneMode.Single)
                {
                    // The active scene is switched directly and activeSceneChanged is not raised,
                    // although Unity raises it when a single-mode load makes the new scene active.
                    EngineLoop.s_ActiveScene = info.handle;
                    foreach (GameObject go in EngineLoop.AllGameObjects())
                        if (go.m_DontDestroyOnLoad) go.m_SceneHandle = info.handle;
                }
                op.Finish();
                Action<Scene, LoadSceneMode> handler = sceneLoaded;
                if (handler != null) handler(scene, mode);
            });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneInfo info = Info(scene.handle);
            if (info == null) return null;
            AsyncOperation op = new AsyncOperation();
            s_Pending.Add(() =>
            {
                Unload(info);
                if (EngineLoop.s_ActiveScene == info.handle && s_Scenes.Count > 0) EngineLoop.s_ActiveScene = s_Scenes[0].handle;
                op.Finish();
            });
            return op;
        }

        static void Unload(SceneInfo info)
        {
            if (!s_Scenes.Remove(info)) return;
            info.loaded = false;
            foreach (GameObject go in EngineLoop.AllGameObjects())
                if (go && go.transform.parent == null && go.m_SceneHandle == info.handle && !go.m_DontDestroyOnLoad)
                    EngineLoop.DestroyNow(go);
            Action<Scene> handler = sceneUnloaded;
            if (handler != null) handler(new Scene(info.handle));
        }

        // Called by EngineLoop at the end of each frame.
        internal static void RunPendingLoads()
        {
            while (s_Pending.Count > 0)
            {
                Action load = s_Pending[0];
                s_Pending.RemoveAt(0);
                load();
            }
        }
    }
}
