// Stand-in for the Unity player itself (no Unity counterpart): the object registry, the
// activation and message order, coroutines and Invoke, Instantiate, Destroy, the frame loop and
// scene loading with the scene fill. The host and the tests drive it through the public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// One static class simulates the player loop, and every method shares its lists of roots,
    /// behaviours, pending Starts, coroutines, Invokes, timed destroys and queued loads. While
    /// s_Building is set, added components and activated objects get no Awake or OnEnable, so
    /// LoadScene and Instantiate build or copy a whole tree first and then Activate it. Each Step
    /// runs loads, Start, capped fixed steps with physics, Update, coroutines, Invokes, LateUpdate
    /// and then due destroys, in that order.
    /// </summary>
    public static class Engine
    {
        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string name, float at)> s_Invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float at)> s_Destroys = new List<(Object, float)>();
        static readonly Dictionary<int, (string name, Action layout)> s_Scenes = new Dictionary<int, (string, Action)>();
        static readonly List<(AsyncOperation op, int index)> s_Loads = new List<(AsyncOperation, int)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();
        static int s_Order;
        static float s_FixedAccumulator;
        internal static bool s_Building;

        /// <summary>Set by Application.Quit; the host stops its loop.</summary>
        public static bool QuitRequested { get; internal set; }
        public static Assembly StubAssembly { get { return typeof(Engine).Assembly; } }

        // ---- registry ----
        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); go.m_Order = ++s_Order; }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
        public static IEnumerable<GameObject> Roots { get { return s_Roots.Where(r => !r.m_Destroyed && !r.m_IsPrefab).ToArray(); } }
        internal static List<GameObject> AllSceneObjects(bool includePrefabs)
        {
            var list = new List<GameObject>();
            foreach (GameObject r in s_Roots.ToArray())
                if (!r.m_Destroyed && (includePrefabs || !r.m_IsPrefab)) Collect(r, list);
            return list;
        }
        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform c in go.m_Transform.m_Children.ToArray()) Collect(c.gameObject, list);
        }

        /// <summary>Makes a GameObject (and its children) a prefab: kept out of the scene, it gets no messages.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            if (go.activeInHierarchy) Deactivate(go);
            foreach (GameObject o in Subtree(go)) { o.m_IsPrefab = true; foreach (Component c in o.m_Components) if (c is MonoBehaviour mb) s_Behaviours.Remove(mb); }
            return go;
        }
        static List<GameObject> Subtree(GameObject go) { var l = new List<GameObject>(); Collect(go, l); return l; }

        internal static Component CreateComponent(Type type, GameObject go)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            return c;
        }
        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.m_IsPrefab) return;
            s_Behaviours.Add(mb);
            if (!s_Building && c.gameObject.activeInHierarchy) Wake(mb);
        }

        // ---- activation ----
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Message(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_Destroyed && !mb.m_OnEnableSent && mb.gameObject.activeInHierarchy)
            {
                mb.m_OnEnableSent = true;
                Message(mb, "OnEnable");
                if (!mb.m_Started && !s_PendingStart.Contains(mb)) s_PendingStart.Add(mb);
            }
        }
        internal static void Activate(GameObject go)
        {
            if (s_Building || go.m_IsPrefab || go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour mb && !mb.m_Destroyed) Wake(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf && go.activeInHierarchy) Activate(child.gameObject);
        }
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && mb.m_OnEnableSent) Disable(mb);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) Deactivate(child.gameObject);
        }
        static void Disable(MonoBehaviour mb)
        {
            mb.m_OnEnableSent = false;
            StopCoroutines(mb, c => true);
            Message(mb, "OnDisable");
        }
        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (s_Building || mb.gameObject == null || !mb.gameObject.activeInHierarchy) return;
            if (mb.m_Enabled) Wake(mb);
            else if (mb.m_OnEnableSent) { mb.m_OnEnableSent = false; Message(mb, "OnDisable"); }
        }
        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (wasActive && !now) Deactivate(go);
            else if (!wasActive && now) Activate(go);
        }

        // ---- messages ----
        static MethodInfo[] Methods(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
            found = new MethodInfo[0];
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToArray();
                if (ms.Length > 0) { found = ms; break; }
            }
            s_Methods[(type, name)] = found;
            return found;
        }
        /// <summary>Calls the named method of a component (none or one argument), as SendMessage does.</summary>
        internal static object CallMethod(MonoBehaviour mb, string name, object value, bool raw, out bool found)
        {
            MethodInfo[] ms = Methods(mb.GetType(), name);
            found = ms.Length > 0;
            if (!found) return null;
            MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && (value == null ? !x.GetParameters()[0].ParameterType.IsValueType : x.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0) ?? ms[0];
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { value ?? DefaultOf(m.GetParameters()[0].ParameterType) };
            try
            {
                object result = m.Invoke(mb, args);
                if (!raw && result is IEnumerator e) StartCoroutine(mb, e, name);
                return result;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, mb); }
            catch (Exception ex) { Debug.LogException(ex, mb); }
            return null;
        }
        static object DefaultOf(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
        static void Message(MonoBehaviour mb, string name) { CallMethod(mb, name, null, false, out bool _); }
        internal static bool SendMessage(GameObject go, string name, object value)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                CallMethod(mb, name, value, false, out bool found);
                any |= found;
            }
            return any;
        }
        /// <summary>Sends a message to the active, enabled behaviours of an object (physics events).</summary>
        public static void SendToEnabled(GameObject go, string name, object value)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && mb.m_Enabled) CallMethod(mb, name, value, false, out bool _);
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(mb, routine, methodName);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
                if (co.m_Owner == mb && which(co)) { co.m_Done = true; s_Coroutines.Remove(co); }
        }
        static void Advance(Coroutine co)
        {
            co.m_LastFrame = Time.frameCount;
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex, co.m_Owner); Finish(co); return; }
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction)) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = current;
                if (current is WaitForSeconds w) co.m_ResumeAt = Time.time + w.m_Seconds;
                return;
            }
        }
        static void Finish(Coroutine co) { co.m_Done = true; s_Coroutines.Remove(co); }
        static bool Ready(Coroutine co)
        {
            object w = co.m_Wait;
            if (w is WaitForSeconds) return Time.time >= co.m_ResumeAt;
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (w is Coroutine other) return other.m_Done;
            if (w is AsyncOperation op) return op.isDone;
            // Any other yield resumes on the first frame after the one it yielded in, right after
            // Update; this includes null, WaitForEndOfFrame and WaitForFixedUpdate. Unity resumes
            // WaitForEndOfFrame at the end of the frame and WaitForFixedUpdate after a fixed step.
            return co.m_LastFrame < Time.frameCount;
        }
        static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.gameObject.activeInHierarchy) { Finish(co); continue; }
                if (Ready(co)) Advance(co);
            }
        }
        internal static void ScheduleInvoke(MonoBehaviour mb, string name, float time) { s_Invokes.Add((mb, name, Time.time + time)); }
        static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(inv)) continue;
                if (inv.mb.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (Time.time < inv.at) continue;
                s_Invokes.Remove(inv);
                if (!inv.mb.gameObject.activeInHierarchy) continue;
                CallMethod(inv.mb, inv.name, null, false, out bool found);
                if (!found) Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.name + " couldn't be called.");
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj is GameObject || obj is Component) s_Destroys.Add((obj, Time.time + t));
            else obj.m_Destroyed = true;
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (GameObject o in Subtree(go))
                    foreach (Component c in o.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_Awoken && !o.m_IsPrefab) Message(mb, "OnDestroy");
                if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
                else s_Roots.Remove(go);
                foreach (GameObject o in Subtree(go)) Forget(o);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_OnEnableSent) Disable(mb);
                    if (mb.m_Awoken) Message(mb, "OnDestroy");
                    s_Behaviours.Remove(mb);
                }
                c.gameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
        }
        static void Forget(GameObject o)
        {
            o.m_Destroyed = true;
            foreach (Component c in o.m_Components)
            {
                c.m_Destroyed = true;
                if (c is MonoBehaviour mb) { s_Behaviours.Remove(mb); StopCoroutines(mb, x => true); s_Invokes.RemoveAll(i => i.mb == mb); }
            }
        }
        static void RunDestroys()
        {
            foreach (var d in s_Destroys.ToArray())
            {
                if (Time.time < d.at) continue;
                s_Destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        // ---- instantiate ----
        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return (Object)CloneAsset(original);
            var map = new Dictionary<object, object>();
            bool building = s_Building;
            s_Building = true;
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, worldStays);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (GameObject o in Subtree(copy)) { o.m_IsPrefab = parent != null && parent.gameObject.m_IsPrefab; foreach (Component c in o.m_Components) ComponentAdded(c); }
            s_Building = building;
            if (copy.activeInHierarchy) Activate(copy);
            return (Object)map[original];
        }
        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            Transform t = go.m_Transform, s = src.m_Transform;
            t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
            if (s is RectTransform sr && t is RectTransform tr) { tr.sizeDelta = sr.sizeDelta; tr.pivot = sr.pivot; }
            foreach (Component c in src.m_Components)
                if (!(c is Transform) && !c.m_Destroyed) map[c] = CreateComponent(c.GetType(), go);
            foreach (Transform child in s.m_Children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.m_Transform.m_Parent = t;
                t.m_Children.Add(cc.m_Transform);
                s_Roots.Remove(cc);
            }
            return go;
        }
        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (f.DeclaringType.Assembly == StubAssembly) return true;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).m_Enabled = b.m_Enabled;
            foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
        }
        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            // Past depth 8, plain nested objects are shared with the original instead of copied,
            // so a deep graph can end up partly shared between the clone and its source.
            if (depth > 8) return v;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            Type type = v.GetType();
            // A value that is not an Object and whose type comes from this stub assembly is not
            // copied field by field. The clone gets a new instance from its constructor, or the
            // same reference when no constructor fits.
            if (type.Assembly == StubAssembly) { try { return Activator.CreateInstance(type, true); } catch (MissingMethodException) { return v; } }
            if (!type.IsSerializable) return v;
            object c = NewSerialized(type);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized) f.SetValue(c, IsSerialized(f) ? CopyValue(f.GetValue(v), map, depth + 1) : f.GetValue(v));
            return c;
        }
        /// <summary>A serialized plain class as Unity's serializer makes it: by its parameterless constructor, else blank.</summary>
        internal static object NewSerialized(Type type)
        {
            return SceneFill.HasDefaultConstructor(type) ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }
        static object CloneAsset(Object original)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            foreach (FieldInfo f in original.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.DeclaringType != typeof(Object)) f.SetValue(copy, f.GetValue(original));
            copy.name = original.name + "(Clone)";
            return copy;
        }

        // ---- scenes ----
        /// <summary>Registers a scene's layout under its build index (the game's build settings).</summary>
        public static void RegisterScene(int buildIndex, string name, Action layout) { s_Scenes[buildIndex] = (name, layout); }
        public static bool HasScene(int buildIndex) { return s_Scenes.ContainsKey(buildIndex); }
        internal static int SceneIndex(string name)
        {
            foreach (var s in s_Scenes) if (s.Value.name == name) return s.Key;
            int.TryParse(name, out int i);
            return s_Scenes.ContainsKey(i) ? i : -1;
        }
        internal static string SceneName(int index) { return s_Scenes.TryGetValue(index, out var s) ? s.name : ""; }
        internal static void QueueLoad(AsyncOperation op, int index) { s_Loads.Add((op, index)); }

        /// <summary>Loads a scene at once: destroys every root not kept, runs the layout, fills, then wakes it.</summary>
        public static void LoadScene(int buildIndex)
        {
            if (!s_Scenes.TryGetValue(buildIndex, out var scene))
            {
                Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded: no layout is registered for it.");
                return;
            }
            foreach (GameObject r in s_Roots.ToArray()) if (!r.m_DontDestroy) DestroyNow(r);
            SceneManager.s_Active = new Scene(buildIndex, scene.name);
            int first = s_Order;
            s_Building = true;
            try
            {
                scene.layout();
                SceneFill.Fill(s_Roots.Where(r => r.m_Order > first && !r.m_Destroyed).ToList());
            }
            finally { s_Building = false; SceneFill.s_Empty.Clear(); }
            foreach (GameObject r in s_Roots.ToArray())
                if (r.m_Order > first && r.activeInHierarchy) Activate(r);
        }

        // ---- frame loop ----
        /// <summary>Advances one frame by an unscaled dt.</summary>
        public static void Step(float dt)
        {
            Time.BeginFrame(dt);
            // Queued async loads finish whole at the start of the next Step, with progress going
            // straight to 1, where Unity spreads an async load over several frames.
            foreach (var load in s_Loads.ToArray())
            {
                s_Loads.Remove(load);
                LoadScene(load.index);
                load.op.m_Progress = 1f;
                load.op.m_Done = true;
            }
            RunStarts();
            s_FixedAccumulator += Time.deltaTime;
            int steps = 0;
            // At most 10 fixed steps run per frame, where Unity limits catching up through
            // Time.maximumDeltaTime.
            while (s_FixedAccumulator >= Time.fixedDeltaTime && steps++ < 10)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                Time.FixedStep();
                Time.s_InFixed = true;
                try
                {
                    Broadcast("FixedUpdate");
                    Physics.Simulate(Time.fixedDeltaTime);
                }
                finally { Time.s_InFixed = false; }
            }
            // Only a hit cap leaves steps at 11, because the check above evaluates steps++ only
            // while time remains. The leftover time is then dropped: a 0.5 s frame at 0.02 s runs
            // 10 steps and discards the other 0.3 s.
            if (steps > 10) s_FixedAccumulator = 0f;
            RunStarts();
            Broadcast("Update");
            RunCoroutines();
            RunInvokes();
            Broadcast("LateUpdate");
            RunDestroys();
            Input.EndFrame();
        }
        /// <summary>Runs frames of 1/30 s for the given time.</summary>
        public static void Run(float seconds, float frame = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += frame) Step(frame);
        }
        static void RunStarts()
        {
            while (s_PendingStart.Count > 0)
            {
                MonoBehaviour[] pending = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (MonoBehaviour mb in pending)
                {
                    if (mb.m_Destroyed || mb.m_Started || !mb.m_OnEnableSent) continue;
                    mb.m_Started = true;
                    Message(mb, "Start");
                }
            }
        }
        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Started && mb.m_OnEnableSent && Methods(mb.GetType(), message).Length > 0) Message(mb, message);
        }

        /// <summary>Leaves these fields of a layout's component empty (None in the scene): the game sets them at run time.</summary>
        public static void LeaveEmpty(Component component, params string[] fields)
        {
            foreach (string field in fields) SceneFill.s_Empty.Add((component, field));
        }

        /// <summary>
        /// Stands in for an animation clip that shows an object: while the animator's bool parameter
        /// is set (or, with isState, while that state is the one played) the target is active.
        /// </summary>
        public static void ShowWhile(Animator animator, string name, GameObject target, bool isState = false)
        {
            animator.m_Shows.Add((name, target, isState));
        }

        /// <summary>Holds a key down for the next frame (the host's key command).</summary>
        public static void PressKey(KeyCode key) { Input.s_Down.Add(key); Input.s_Held.Add(key); }
        /// <summary>Sets the device tilt that Input.acceleration reads (the host's tilt command).</summary>
        public static void SetAcceleration(Vector3 value) { Input.s_Acceleration = value; }

        /// <summary>Clears the whole player state (for tests): objects, time, input, scenes loaded, prefs reloaded.</summary>
        public static void Reset()
        {
            foreach (GameObject r in s_Roots.ToArray()) { r.m_DontDestroy = false; if (!r.m_Destroyed) DestroyNow(r); }
            s_Roots.Clear(); s_Behaviours.Clear(); s_PendingStart.Clear(); s_Coroutines.Clear();
            s_Invokes.Clear(); s_Destroys.Clear(); s_Loads.Clear();
            s_FixedAccumulator = 0f; s_Building = false; QuitRequested = false;
            SceneManager.s_Active = new Scene(-1, "");
            Time.Reset();
            Input.Reset();
            AudioListener.volume = 1f; AudioListener.pause = false; RenderSettings.fogDensity = 0.01f;
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
            PlayerPrefs.Reload();
        }
    }
}
