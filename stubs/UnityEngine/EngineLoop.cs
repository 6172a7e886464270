// Stand-in for the Unity engine's player loop. Not an engine type: the one entry the host (the example player)
// calls to run the game.
//
//   EngineLoop.SetDataPaths(dataPath, persistentDataPath, streamingAssetsPath, temporaryCachePath, resourcesPath)
//       sets Application.dataPath/persistentDataPath/streamingAssetsPath/temporaryCachePath and the folder that
//       Resources.Load reads, from the player's settings.
//   EngineLoop.RunFrame(deltaTime)
//       runs one frame: Start of new scripts, FixedUpdate steps, Update, Invoke calls, coroutines, LateUpdate,
//       OnGUI (nothing is drawn), coroutines waiting for the end of the frame, then the Destroy calls that are due and the scene loads.
//   EngineLoop.QuitRequested / EngineLoop.ExitCode
//       set by Application.Quit; the player stops running frames when it sees it.
//
// It also keeps the object tree (every GameObject and MonoBehaviour): Awake and OnEnable run when a script is added
// to an active object or its object becomes active, OnDisable when it becomes inactive or disabled, OnDestroy when
// it is destroyed. An AudioSource set to play on awake plays when its object becomes active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        enum Phase { Idle, Fixed, Update, Coroutines, Late, EndOfFrame }

        sealed class InvokeEntry
        {
            public MonoBehaviour target;
            public string methodName;
            public float time;
            public float repeatRate;
            public bool cancelled;
        }

        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        static Phase s_Phase = Phase.Idle;
        internal static bool s_InFixedUpdate;
        internal static int s_ActiveScene = 1;

        public static bool QuitRequested { get; internal set; }
        public static int ExitCode { get; internal set; }

        public static void SetDataPaths(string dataPath, string persistentDataPath, string streamingAssetsPath,
            string temporaryCachePath, string resourcesPath)
        {
            Application.s_DataPath = dataPath;
            Application.s_PersistentDataPath = persistentDataPath;
            Application.s_StreamingAssetsPath = streamingAssetsPath;
            Application.s_TemporaryCachePath = temporaryCachePath;
            Application.s_ResourcesPath = resourcesPath;
        }

        public static void RunFrame(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            try
            {
                RunStarts();
                s_Phase = Phase.Fixed;
                while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time)
                {
                    Time.s_FixedTime += Time.fixedDeltaTime;
                    s_InFixedUpdate = true;
                    try { CallAll("FixedUpdate"); }
                    finally { s_InFixedUpdate = false; }
                }
                s_Phase = Phase.Update;
                RunStarts();
                CallAll("Update");
                RunInvokes();
                s_Phase = Phase.Coroutines;
                RunCoroutines(Phase.Coroutines);
                s_Phase = Phase.Late;
                CallAll("LateUpdate");
                // OnGUI runs once per frame here, while Unity calls it several times per frame,
                // once for each GUI event such as layout and repaint.
                CallAll("OnGUI");
                s_Phase = Phase.EndOfFrame;
                RunCoroutines(Phase.EndOfFrame);
                ProcessDestroys();
                SceneManagement.SceneManager.RunPendingLoads();
            }
            finally
            {
                s_Phase = Phase.Idle;
            }
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    {
                        if (found == null || m.GetParameters().Length == 0) found = m;
                    }
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        // Calls a method by name (no argument, or the value as its one argument); exceptions are logged.
        internal static object InvokeMethod(MonoBehaviour target, string name, object value, bool logMissing)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null)
            {
                if (logMissing) Debug.LogError("Trying to call method " + target.GetType().Name + "." + name + " which doesn't exist.");
                return null;
            }
            return Call(target, m, value);
        }

        static object Call(MonoBehaviour target, MethodInfo m, object value)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // An engine message (Awake, Update, ...): a method without parameters.
        static void CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return;
            object result = Call(mb, m, null);
            // Any message that returns an IEnumerator is started as a coroutine here, including
            // Awake, OnEnable and Update. Unity allows this for Start and some event messages, and
            // reports an error for Update and the like.
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
                StartCoroutine(mb, routine, null);
        }

        internal static bool SendMessageTo(GameObject go, string methodName, object value)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), methodName);
                if (m == null) continue;
                received = true;
                Call(mb, m, value);
            }
            return received;
        }

        static void CallAll(string name)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_EnabledState && mb.m_Started && !mb.m_Destroyed && FindMethod(mb.GetType(), name) != null)
                    CallMessage(mb, name);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_EnabledState && !mb.m_Started && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    CallMessage(mb, "Start");
                }
        }

        // ---- the object tree ----

        internal static void OnGameObjectCreated(GameObject go)
        {
            go.m_SceneHandle = s_ActiveScene;
            go.m_ActiveInHierarchy = go.m_ActiveSelf;
            s_GameObjects.Add(go);
        }

        internal static IEnumerable<GameObject> AllGameObjects() { return s_GameObjects.ToArray(); }

        internal static IEnumerable<Transform> Subtree(Transform root)
        {
            List<Transform> result = new List<Transform>();
            CollectSubtree(root, result);
            return result;
        }

        static void CollectSubtree(Transform t, List<Transform> result)
        {
            result.Add(t);
            foreach (Transform child in t.m_Children) CollectSubtree(child, result);
        }

        internal static GameObject FindGameObject(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in s_GameObjects)
                    if (go.m_ActiveInHierarchy && go.name == name) return go;
                return null;
            }
            bool fromRoot = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? "" : path.Substring(slash + 1);
            foreach (GameObject go in s_GameObjects)
            {
                if (go.name != first || (fromRoot && go.transform.parent != null)) continue;
                Transform t = go.transform.Find(rest);
                if (t != null && t.gameObject.m_ActiveInHierarchy) return t.gameObject;
            }
            return null;
        }

        internal static Object[] FindObjectsOfType(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in s_GameObjects)
            {
                if (!go.m_ActiveInHierarchy) continue;
                if (type.IsInstanceOfType(go)) result.Add(go);
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
            }
            return result.ToArray();
        }

        static Component CreateComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !go.m_IsAsset) s_Behaviours.Add(mb);
            return c;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type needed in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (needed != null && go.GetComponent(needed) == null) AddComponent(go, needed);
            Component c = CreateComponent(go, type);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && go.m_ActiveInHierarchy)
            {
                mb.m_Awoken = true;
                CallMessage(mb, "Awake");
                UpdateEnabledState(mb);
            }
            return c;
        }

        // Calls OnEnable/OnDisable when a script's state (awake, enabled, active, not destroyed) changes.
        static void UpdateEnabledState(MonoBehaviour mb)
        {
            bool state = mb.m_Awoken && mb.m_Enabled && !mb.m_Destroyed && mb.m_GameObject != null && mb.m_GameObject.m_ActiveInHierarchy;
            if (state == mb.m_EnabledState) return;
            mb.m_EnabledState = state;
            CallMessage(mb, state ? "OnEnable" : "OnDisable");
        }

        internal static void OnEnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour mb = behaviour as MonoBehaviour;
            if (mb != null) UpdateEnabledState(mb);
        }

        // Recomputes activeInHierarchy below go and runs Awake/OnEnable/OnDisable for what changed.
        internal static void RefreshActive(GameObject go)
        {
            Transform parent = go.transform.parent;
            bool parentActive = parent == null || parent.gameObject.m_ActiveInHierarchy;
            List<MonoBehaviour> changed = new List<MonoBehaviour>();
            CollectActiveChanges(go, parentActive, changed);
            foreach (MonoBehaviour mb in changed)
            {
                if (mb.m_Destroyed) continue;
                if (mb.m_GameObject.m_ActiveInHierarchy)
                {
                    if (!mb.m_Awoken)
                    {
                        mb.m_Awoken = true;
                        CallMessage(mb, "Awake");
                    }
                }
                else
                {
                    StopCoroutines(mb, c => true);
                }
                UpdateEnabledState(mb);
            }
        }

        static void CollectActiveChanges(GameObject go, bool parentActive, List<MonoBehaviour> changed)
        {
            bool active = go.m_ActiveSelf && parentActive && !go.m_IsAsset;
            if (active == go.m_ActiveInHierarchy) return;
            go.m_ActiveInHierarchy = active;
            foreach (Component c in go.m_Components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) changed.Add(mb);
                AudioSource source = c as AudioSource;
                if (source != null && active && source.playOnAwake && source.enabled) source.Play();
            }
            foreach (Transform child in go.transform.m_Children)
                CollectActiveChanges(child.gameObject, active, changed);
        }

        // ---- destroying ----

        internal static void DestroyLater(Object obj, float t)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.s_Time + t));
        }

        static void ProcessDestroys()
        {
            while (true)
            {
                List<Object> due = new List<Object>();
                for (int i = s_PendingDestroy.Count - 1; i >= 0; i--)
                    if (s_PendingDestroy[i].Value <= Time.s_Time)
                    {
                        due.Insert(0, s_PendingDestroy[i].Key);
                        s_PendingDestroy.RemoveAt(i);
                    }
                if (due.Count == 0) return;
                foreach (Object obj in due)
                    if (obj) DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyGameObject(go);
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                DestroyComponent(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> tree = new List<GameObject>();
            foreach (Transform t in Subtree(go.transform)) tree.Add(t.gameObject);
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject g in tree)
            {
                g.m_ActiveInHierarchy = false;
                foreach (Component c in g.m_Components)
                    if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
            }
            foreach (MonoBehaviour mb in scripts)
            {
                StopCoroutines(mb, c => true);
                CancelInvoke(mb, null);
                UpdateEnabledState(mb);
            }
            foreach (MonoBehaviour mb in scripts)
                if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
            Transform parent = go.transform.parent;
            if (parent != null) parent.m_Children.Remove(go.transform);
            foreach (GameObject g in tree)
            {
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components) c.m_Destroyed = true;
            }
            s_GameObjects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
                mb.m_Enabled = false;
                UpdateEnabledState(mb);
                if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
                s_Behaviours.RemoveAll(x => ReferenceEquals(x, mb));
            }
            if (c.m_GameObject != null) c.m_GameObject.m_Components.RemoveAll(x => ReferenceEquals(x, c));
            c.m_Destroyed = true;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, bool instantiateInWorldSpace, KeyValuePair<Vector3, Quaternion>? pose)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component) source = ((Component)original).gameObject;
            if (source == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopySerializedFields(pair.Key, pair.Value, map);
            Transform ct = clone.transform;
            if (pose.HasValue)
            {
                ct.SetParent(parent, false);
                ct.position = pose.Value.Key;
                ct.rotation = pose.Value.Value;
            }
            else if (parent != null)
            {
                ct.SetParent(parent, instantiateInWorldSpace);
                if (instantiateInWorldSpace)
                {
                    ct.position = source.transform.position;
                    ct.rotation = source.transform.rotation;
                }
            }
            if (ct.parent == null) RefreshActive(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.m_ActiveInHierarchy = false;
            go.layer = source.layer;
            go.tag = source.tag;
            go.isStatic = source.isStatic;
            map[source] = go;
            Transform st = source.transform, ct = go.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = CreateComponent(go, c.GetType());
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                map[c] = copy;
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParentSilently(ct);
            }
            return go;
        }

        static readonly HashSet<Type> s_EngineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        // Copies what the engine serializes: public or [SerializeField] fields of serializable types and the values
        // behind auto-properties; references into the copied tree point at the copies.
        static void CopySerializedFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && !s_EngineBases.Contains(t); t = t.BaseType)
                CopyFieldsOf(t, from, to, map, 0);
        }

        static void CopyFieldsOf(Type t, object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                // Backing fields of auto-properties are copied even without an attribute. Unity
                // serializes such a field only when it is marked [field: SerializeField].
                bool backing = f.Name.EndsWith(">k__BackingField");
                if (!f.IsPublic && !backing && !f.IsDefined(typeof(SerializeField), true)) continue;
                object value;
                if (TryCopyValue(f.GetValue(from), f.FieldType, map, depth, out value))
                    f.SetValue(to, value);
            }
        }

        static bool TryCopyValue(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = value;
            if (depth > 8 || typeof(Delegate).IsAssignableFrom(type)) return false;
            // A null field stays null in the copy. Unity fills null fields of serializable class,
            // array and List types with new instances when it serializes them.
            if (value == null) return type.IsClass;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)) return true;
            Object obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                if (map.TryGetValue(obj, out mapped)) result = mapped;
                return true;
            }
            // A struct is copied as a whole boxed value, private fields included, and Object
            // references inside it are not redirected to the copied tree. Unity copies only a
            // struct's serialized fields and remaps those references.
            if (type.IsValueType) return type.Assembly == typeof(Object).Assembly || type.IsDefined(typeof(SerializableAttribute), false);
            if (type.IsArray)
            {
                Array source = (Array)value;
                if (source.Rank != 1) return false;
                Type element = type.GetElementType();
                Array copy = Array.CreateInstance(element, source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object item;
                    // Elements go through TryCopyValue again, so nested arrays and lists such as
                    // int[][] or List<List<int>> are copied too. Unity does not serialize nested
                    // containers.
                    if (!TryCopyValue(source.GetValue(i), element, map, depth + 1, out item)) return false;
                    copy.SetValue(item, i);
                }
                result = copy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    object itemCopy;
                    if (!TryCopyValue(item, element, map, depth + 1, out itemCopy)) return false;
                    copy.Add(itemCopy);
                }
                result = copy;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && type.Namespace != "System" && !(value is IDictionary))
            {
                object copy;
                // The copy takes the runtime type of the value. Unity serializes a plain field by
                // its declared type, so a derived instance would come back as the base type.
                try { copy = Activator.CreateInstance(value.GetType(), true); }
                catch (MissingMethodException) { return false; }
                for (Type t = value.GetType(); t != null && t != typeof(object); t = t.BaseType)
                    CopyFieldsOf(t, value, copy, map, depth + 1);
                result = copy;
                return true;
            }
            return false;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.m_Destroyed || !owner.gameObject.m_ActiveInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = owner;
            c.m_Routine = routine;
            c.m_MethodName = methodName;
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.m_Done) return;
                if (!moved)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0)
                    {
                        Finish(c);
                        // A coroutine that yielded this one goes on at once, in the same frame.
                        foreach (Coroutine waiter in s_Coroutines.ToArray())
                            if (!waiter.m_Done && ReferenceEquals(waiter.m_Wait, c)) Step(waiter);
                        return;
                    }
                    continue;
                }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    c.m_Stack.Push(nested);
                    continue;
                }
                c.m_Wait = yielded;
                c.m_WaitFrame = Time.frameCount;
                c.m_YieldedAtEndOfFrame = s_Phase == Phase.EndOfFrame;
                WaitForSeconds seconds = yielded as WaitForSeconds;
                if (seconds != null) c.m_WaitUntil = Time.s_Time + seconds.m_Seconds;
                return;
            }
        }

        static bool IsReady(Coroutine c, Phase phase)
        {
            object wait = c.m_Wait;
            if (wait is WaitForEndOfFrame)
                return phase == Phase.EndOfFrame && (Time.frameCount > c.m_WaitFrame || !c.m_YieldedAtEndOfFrame);
            if (phase != Phase.Coroutines || Time.frameCount <= c.m_WaitFrame) return false;
            if (wait is WaitForSeconds) return Time.s_Time >= c.m_WaitUntil;
            Coroutine other = wait as Coroutine;
            if (other != null) return other.m_Done;
            AsyncOperation op = wait as AsyncOperation;
            if (op != null) return op.isDone;
            // WaitForFixedUpdate reaches this default, so it resumes after Update of the next
            // frame. Unity resumes it right after the next FixedUpdate step.
            return true;
        }

        static void RunCoroutines(Phase phase)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.m_ActiveInHierarchy)
                {
                    Finish(c);
                    continue;
                }
                if (IsReady(c, phase)) Step(c);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            c.m_Stack.Clear();
            c.m_Wait = null;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (ReferenceEquals(c.m_Owner, owner) && !c.m_Done && match(c)) Finish(c);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour target, string methodName, float time, float repeatRate)
        {
            InvokeEntry e = new InvokeEntry();
            e.target = target;
            e.methodName = methodName;
            e.time = Time.s_Time + time;
            e.repeatRate = repeatRate;
            s_Invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour target, string methodName)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (ReferenceEquals(e.target, target) && (methodName == null || e.methodName == methodName)) e.cancelled = true;
            s_Invokes.RemoveAll(e => e.cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour target, string methodName)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.cancelled && ReferenceEquals(e.target, target) && (methodName == null || e.methodName == methodName)) return true;
            return false;
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.cancelled || e.time > Time.s_Time) continue;
                if (e.target.m_Destroyed)
                {
                    e.cancelled = true;
                    continue;
                }
                if (e.repeatRate < 0f) e.cancelled = true;
                else e.time = e.repeatRate > 0f ? e.time + e.repeatRate : Time.s_Time + 0.0001f;
                InvokeMethod(e.target, e.methodName, null, true);
            }
            s_Invokes.RemoveAll(e => e.cancelled);
        }
    }
}
