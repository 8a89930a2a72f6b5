// The host-facing side of the UnityEngine stand-in: the scene's objects, the clock, the frame
// loop and the coroutines. The host (the example, the tests) builds the scene, then calls
// Frame or Run. Awake runs when a component is added to an active object (or when the object is
// first activated), Start before the component's first frame, and coroutines resume on the clock
// that Frame advances. An exception thrown by a script is logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static List<Action> later = new List<Action>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static double now;
        internal static float delta;
        internal static int frame;

        /// <summary>Every line that Debug wrote, in order.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Every address that Application.OpenURL was asked to open.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>A prefab: an object that is not in the scene, found by Resources.Load.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name, true);
            prefabs[name] = go;
            return go;
        }

        internal static GameObject LoadPrefab(string name)
        {
            GameObject go;
            return prefabs.TryGetValue(name, out go) ? go : null;
        }

        /// <summary>Runs an action at the start of the next frame (replies from the network).</summary>
        public static void Later(Action action) { later.Add(action); }

        /// <summary>Empties the scene and turns the clock back to 0.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) Destroy(go);
            objects.Clear();
            prefabs.Clear();
            routines.Clear();
            later.Clear();
            Log.Clear();
            OpenedUrls.Clear();
            now = 0;
            frame = 0;
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            double end = now + seconds - 1E-06;
            while (now < end) Frame(dt);
        }

        public static void Frame(float dt = 0.02f)
        {
            now += dt;
            delta = dt;
            frame++;
            List<Action> due = later;
            later = new List<Action>();
            foreach (Action a in due) Guard(a);
            foreach (MonoBehaviour mb in Alive<MonoBehaviour>())
            {
                if (mb.started || !mb.enabled) continue;
                mb.started = true;
                Call(mb, "Start");
            }
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (frame < c.readyFrame || now + 1E-06 < c.wakeAt || (c.waitFor != null && !c.waitFor.done)) continue;
                Step(c);
            }
            routines.RemoveAll(c => c.done);
        }

        internal static List<T> Alive<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject go in objects.ToArray())
                if (!go.asset && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is T t && !c.destroyed) list.Add(t);
            return list;
        }

        internal static void Add(GameObject go) { objects.Add(go); }

        internal static void Wake(GameObject go)
        {
            if (go.asset || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.awoken) continue;
                mb.awoken = true;
                Call(mb, "Awake");
            }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static void Destroy(GameObject go)
        {
            // This destroys at once, whereas Unity's Object.Destroy defers the destruction to the
            // end of the current frame.
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            if (go.transform.parentTf != null) go.transform.parentTf.children.Remove(go.transform);
            objects.Remove(go);
        }

        static void Call(MonoBehaviour mb, string method)
        {
            for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                Guard(() =>
                {
                    object r = m.Invoke(mb, null);
                    if (r is IEnumerator e) mb.StartCoroutine(e);
                });
                return;
            }
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                Debug.LogException(ex);
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            c.stack.Push(routine);
            Step(c);
            if (!c.done) routines.Add(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in routines)
                if (c.owner == owner && c.routine == routine) c.done = true;
        }

        static void Step(Coroutine c)
        {
            while (c.stack.Count > 0 && !c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved = false, failed = true;
                Guard(() => { moved = top.MoveNext(); failed = false; });
                if (failed) break;
                if (!moved) { c.stack.Pop(); continue; }
                object y = top.Current;
                c.waitFor = null;
                c.readyFrame = frame + 1;
                c.wakeAt = 0;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                // Any other yielded value just waits one frame, so Unity waits such as
                // WaitForEndOfFrame or an AsyncOperation are not followed here.
                if (y is WaitForSeconds w) c.wakeAt = now + w.seconds;
                else if (y is Coroutine other && !other.done) c.waitFor = other;
                return;
            }
            c.done = true;
        }

        internal static T Copy<T>(T original) where T : Object
        {
            GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject copy = CopyTree(root, null, map);
            copy.name = root.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            Wake(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.layer = src.layer;
            go.SetActiveRaw(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (parent != null) { go.transform.parentTf = parent; parent.children.Add(go.transform); }
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc.owner = go;
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        // Unity copies the serialized fields (the public ones); the others keep their initial values.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            // Private fields marked [SerializeField] are not copied here, though Unity copies them
            // to the clone.
            for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) { Object c; return map.TryGetValue(o, out c) ? c : o; }
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            // Only [Serializable] classes from this assembly get their own copy; objects of other
            // classes stay shared with the original, whereas Unity gives the clone its own copy of
            // every serializable class.
            if (v.GetType().Assembly == typeof(Engine).Assembly && v.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(v.GetType());
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }

        sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
