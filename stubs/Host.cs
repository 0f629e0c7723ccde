// Stand-in for the Unity player loop: the host's part. RunFrame runs one frame (Start, Update,
// LateUpdate, due invokes, then the frame's destroys), UnloadScene clears the scene and MakePrefab
// turns an object into an asset outside the scene. Messages go to methods by name, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public float next;
            public float rate;
        }

        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static float time;
        private static readonly List<Object> pending = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void RunFrame(float frameTime)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            MonoBehaviour[] live = GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in live.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Send(b, "Start", null);
            }
            foreach (MonoBehaviour b in live.Where(b => b.started && b.isActiveAndEnabled))
            {
                Send(b, "Update", null);
            }
            foreach (MonoBehaviour b in live.Where(b => b.started && b.isActiveAndEnabled))
            {
                Send(b, "LateUpdate", null);
            }
            invokes.RemoveAll(i => i.target == null);
            foreach (Invoke i in invokes.ToArray())
            {
                while (i.target != null && time >= i.next)
                {
                    i.next += Math.Max(i.rate, 0.0001f);
                    Send(i.target, i.method, null);
                }
            }
            foreach (Object o in pending.ToArray())
            {
                DestroyNow(o);
            }
            pending.Clear();
        }

        public static void UnloadScene()
        {
            foreach (GameObject go in GameObject.all.Where(g => g.inScene).ToArray())
            {
                DestroyNow(go);
            }
            pending.Clear();
            invokes.Clear();
        }

        public static GameObject MakePrefab(GameObject go)
        {
            go.asset = true;
            go.active = true;
            return go;
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null)
            {
                pending.Add(obj);
            }
        }

        /// <summary>
        /// Destroying here sends neither OnDisable nor OnDestroy, unlike Unity, which sends
        /// OnDisable to enabled behaviours and OnDestroy to awakened ones of an object it destroys.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                go.transform.SetParent(null);
                go.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static void Wake(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                b.Wake();
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    Wake(child.gameObject);
                }
            }
        }

        /// <summary>
        /// Calls the method on one component; as in Unity, an exception is logged and the caller
        /// goes on.
        /// </summary>
        internal static void Send(Component target, string name, object value)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                }
                methods[key] = m;
            }
            try
            {
                m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        /// <summary>
        /// Copies an object with its children and components; public fields are copied and those
        /// that point inside the original point at the copy's own parts. The copy then wakes.
        /// </summary>
        internal static Object Copy(Object original, Vector3? position, Quaternion rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(src, null, map);
            if (position != null)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation;
            }
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            }
            root.name = src.name + "(Clone)";
            root.SetActive(src.active);
            return map[original];
        }

        private static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.active = parent != null && src.active;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.rotation = src.transform.rotation;
            go.transform.localScale = src.transform.localScale;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components.Where(c => !(c is Transform)))
            {
                map[c] = go.AddComponent(c.GetType());
            }
            foreach (Transform child in src.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b)
            {
                ((Behaviour)to)._enabled = b._enabled;
            }
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                // Only public fields are read here; Unity's Instantiate also copies private fields
                // marked [SerializeField].
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    // A List or other collection field is skipped and keeps what the copy's own
                    // initializer gave it, while Unity copies serialized List<T> fields; a
                    // [Serializable] class value, alone or in an array, is shared with the
                    // original here rather than copied as Unity does.
                    if (v is Array a)
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            copy.SetValue(Remap(copy.GetValue(i), map), i);
                        }
                        f.SetValue(to, copy);
                    }
                    else if (!(v is ICollection))
                    {
                        f.SetValue(to, Remap(v, map));
                    }
                }
            }
        }

        private static object Remap(object v, Dictionary<Object, Object> map)
        {
            return v is Object o && map.TryGetValue(o, out Object copy) ? copy : v;
        }
    }
}
