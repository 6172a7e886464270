// Part of the Unity engine stand-in (not an engine type): reads a GameObject asset (a prefab) from JSON, for
// AssetBundle and Resources. The format, one object:
//   { "name": "Wnd", "active": true, "layer": 5, "tag": "Untagged",
//     "position": [x, y, z], "rotation": [x, y, z] (Euler angles), "scale": [x, y, z],
//     "components": [ { "type": "UILabel", "enabled": true, "fields": { "text": "OK", "depth": 2 } } ],
//     "children": [ { ...same shape... } ] }
// A component type is looked up by full name, then by name, across the loaded assemblies. A field (or settable
// property) takes a JSON string, number or bool; an enum its name or number; Vector2/3/4, Quaternion (Euler
// angles), Color and Rect an array of numbers; an array or List an array; a [Serializable] class an object; a
// GameObject, Transform or component the path of an object in the same prefab ("" is the root, "A/B" a child).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    static class PrefabJson
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        public static GameObject Read(byte[] json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                List<Action> references = new List<Action>();
                GameObject root = null;
                root = Build(doc.RootElement, null, () => root, references);
                foreach (Action resolve in references) resolve();
                return root;
            }
        }

        static GameObject Build(JsonElement e, Transform parent, Func<GameObject> root, List<Action> references)
        {
            GameObject go = GameObject.CreateAsset(Str(e, "name") ?? "GameObject");
            JsonElement v;
            if (e.TryGetProperty("active", out v)) go.m_ActiveSelf = v.GetBoolean();
            if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
            if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
            Transform t = go.transform;
            if (parent != null) t.SetParentSilently(parent);
            if (e.TryGetProperty("position", out v)) t.localPosition = (Vector3)Convert(v, typeof(Vector3), root, references, null);
            if (e.TryGetProperty("rotation", out v)) t.localRotation = (Quaternion)Convert(v, typeof(Quaternion), root, references, null);
            if (e.TryGetProperty("scale", out v)) t.localScale = (Vector3)Convert(v, typeof(Vector3), root, references, null);
            if (e.TryGetProperty("components", out v))
                foreach (JsonElement ce in v.EnumerateArray())
                {
                    string typeName = Str(ce, "type");
                    Type type = FindComponentType(typeName);
                    if (type == null)
                    {
                        Debug.LogWarning("The referenced script (" + typeName + ") on " + go.name + " is missing!");
                        continue;
                    }
                    Component c = typeof(Transform).IsAssignableFrom(type) ? t : go.AddComponent(type);
                    JsonElement fv;
                    if (ce.TryGetProperty("enabled", out fv) && c is Behaviour) ((Behaviour)c).m_Enabled = fv.GetBoolean();
                    if (ce.TryGetProperty("fields", out fv)) SetMembers(c, fv, root, references);
                }
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement child in v.EnumerateArray())
                    Build(child, t, root, references);
            return go;
        }

        static string Str(JsonElement e, string name)
        {
            JsonElement v;
            return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
        }

        internal static Type FindComponentType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Type found;
            lock (s_Types)
                if (s_Types.TryGetValue(name, out found)) return found;
            foreach (bool byFullName in new[] { true, false })
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); }
                    catch (ReflectionTypeLoadException ex) { types = ex.Types; }
                    foreach (Type t in types)
                        if (t != null && typeof(Component).IsAssignableFrom(t) && (byFullName ? t.FullName == name : t.Name == name))
                        {
                            found = t;
                            break;
                        }
                    if (found != null) break;
                }
                if (found != null) break;
            }
            if (found != null)
                lock (s_Types) s_Types[name] = found;
            return found;
        }

        static void SetMembers(object target, JsonElement fields, Func<GameObject> root, List<Action> references)
        {
            foreach (JsonProperty p in fields.EnumerateObject())
            {
                MemberInfo member = FindMember(target.GetType(), p.Name);
                if (member == null)
                {
                    Debug.LogWarning(target.GetType().Name + " has no field " + p.Name);
                    continue;
                }
                Type type = member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
                Action<object> set = value =>
                {
                    if (member is FieldInfo) ((FieldInfo)member).SetValue(target, value);
                    else ((PropertyInfo)member).SetValue(target, value);
                };
                object converted = Convert(p.Value, type, root, references, set);
                if (!IsReference(type)) set(converted);
            }
        }

        static MemberInfo FindMember(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(name, flags);
                if (f != null && !f.IsInitOnly) return f;
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) return p;
            }
            return null;
        }

        static bool IsReference(Type type) { return typeof(Object).IsAssignableFrom(type); }

        static float F(JsonElement a, int i)
        {
            return i < a.GetArrayLength() ? a[i].GetSingle() : 0f;
        }

        // Converts one JSON value; an object reference is set later (through set) once the whole tree exists.
        static object Convert(JsonElement v, Type type, Func<GameObject> root, List<Action> references, Action<object> set)
        {
            if (IsReference(type))
            {
                if (v.ValueKind == JsonValueKind.String && set != null)
                {
                    string path = v.GetString();
                    references.Add(() =>
                    {
                        Transform t = path.Length == 0 ? root().transform : root().transform.Find(path);
                        if (t == null) return;
                        if (type == typeof(GameObject) || type == typeof(Object)) set(t.gameObject);
                        else if (typeof(Component).IsAssignableFrom(type)) set(t.gameObject.GetComponent(type));
                    });
                }
                return null;
            }
            if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (type.IsEnum)
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
            if (type == typeof(bool)) return v.ValueKind == JsonValueKind.True || (v.ValueKind == JsonValueKind.Number && v.GetInt32() != 0);
            if (type.IsPrimitive || type == typeof(decimal))
            {
                string raw = v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
                return System.Convert.ChangeType(double.Parse(raw, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            }
            if (type == typeof(Vector2)) return new Vector2(F(v, 0), F(v, 1));
            if (type == typeof(Vector3)) return new Vector3(F(v, 0), F(v, 1), F(v, 2));
            if (type == typeof(Vector4)) return new Vector4(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
            if (type == typeof(Quaternion))
                return v.GetArrayLength() == 4 ? new Quaternion(F(v, 0), F(v, 1), F(v, 2), F(v, 3)) : Quaternion.Euler(F(v, 0), F(v, 1), F(v, 2));
            if (type == typeof(Color)) return new Color(F(v, 0), F(v, 1), F(v, 2), v.GetArrayLength() > 3 ? F(v, 3) : 1f);
            if (type == typeof(Rect)) return new Rect(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                int n = v.GetArrayLength();
                IList list = type.IsArray ? (IList)Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < n; i++)
                {
                    int index = i;
                    Action<object> setItem = item => list[index] = item;
                    object item0 = Convert(v[i], element, root, references, setItem);
                    if (type.IsArray) list[i] = item0;
                    else list.Add(item0);
                }
                return list;
            }
            if (v.ValueKind == JsonValueKind.Object)
            {
                object obj = Activator.CreateInstance(type, true);
                SetMembers(obj, v, root, references);
                return obj;
            }
            throw new FormatException("Can't read " + v.GetRawText() + " as " + type.Name);
        }
    }
}
