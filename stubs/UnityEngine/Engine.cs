// Stand-in for the Unity engine's player loop: scene building and loading, the behaviour life cycle
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), coroutines, delayed calls, Instantiate and
// end-of-frame destruction. The start (player/) and the tests drive it: in real time or on a
// simulated clock, with the same code. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(float due, Action action)> delays = new List<(float, Action)>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<GameObject> building = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<Object>> resourceMakers = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int buildDepth;
        static string pendingScene;
        static AsyncOperation pendingSceneOperation;

        /// <summary>Called once a frame after coroutines (the tween stand-in hooks in here).</summary>
        public static event Action LateFrame;
        /// <summary>Called when a new run starts (Reset), so libraries forget the old run.</summary>
        public static event Action Resetting;
        /// <summary>Exceptions thrown by the game's callbacks: logged and kept, as the engine does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested { get; private set; }
        public static string ActiveScene { get; private set; } = "";
        internal static bool BuildingPrefab { get; private set; }

        public static IEnumerable<GameObject> Roots() { return roots.ToList(); }

        internal static IEnumerable<Component> AllComponents()
        {
            return roots.SelectMany(r => r.transform.Descendants()).SelectMany(t => t.gameObject.components).Where(c => !c.destroyed);
        }

        /// <summary>Every behaviour of the loaded scenes, live or not, in hierarchy order.</summary>
        static List<MonoBehaviour> Behaviours() { return AllComponents().OfType<MonoBehaviour>().ToList(); }

        // ---- set-up by the start -------------------------------------------------------------

        /// <summary>
        /// Forgets every object, scene, resource and timer: a new run of the game. The static state of
        /// the assemblies named (the game's) starts again too, as in a new process.
        /// </summary>
        public static void Reset(string dataPath, params Assembly[] restart)
        {
            foreach (Assembly assembly in restart) RestartStatics(assembly);
            roots.Clear(); coroutines.Clear(); delays.Clear(); toDestroy.Clear(); building.Clear();
            scenes.Clear(); resourceMakers.Clear(); resources.Clear(); Errors.Clear();
            buildDepth = 0; pendingScene = null; pendingSceneOperation = null; BuildingPrefab = false;
            QuitRequested = false; ActiveScene = "";
            Resetting?.Invoke();
            Time.ResetClock();
            Input.Clear();
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Load();
        }

        static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();

        /// <summary>Puts every static field of the assembly back to the value it had at the first call.</summary>
        static void RestartStatics(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsLiteral) continue;
                    if (!initialStatics.TryGetValue(field, out object initial))
                        initialStatics[field] = initial = Copy(field.GetValue(null));
                    if (!field.IsInitOnly) field.SetValue(null, Copy(initial));
                    else field.FieldType.GetMethod("Clear", Type.EmptyTypes)?.Invoke(field.GetValue(null), null);
                }
        }

        static object Copy(object value)
        {
            if (value == null || value is string || value.GetType().IsValueType || value is Object) return value;
            if (value is Array array) return array.Clone();
            if (value is IEnumerable && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
            if (value is Delegate || value.GetType().Assembly == typeof(object).Assembly || value.GetType().Assembly == typeof(Engine).Assembly) return value;
            MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            object copy = clone.Invoke(value, null);
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                field.SetValue(copy, Copy(field.GetValue(value)));
            return copy;
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Registers what Resources.Load returns for a path; made on the first load.</summary>
        public static void RegisterResource(string path, Func<Object> make) { resourceMakers[path] = make; }

        internal static Object LoadResource(string path)
        {
            if (resources.TryGetValue(path, out Object found) && found) return found;
            if (!resourceMakers.TryGetValue(path, out Func<Object> make)) return null;
            return resources[path] = make();
        }

        /// <summary>Builds a prefab: an inactive template outside the scene, with placeholders filled.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            bool outer = BuildingPrefab;
            BuildingPrefab = true;
            buildDepth++;
            GameObject prefab;
            try { prefab = build(); }
            finally { buildDepth--; BuildingPrefab = outer; }
            if (!outer) FinishBuild(false);
            return prefab;
        }

        /// <summary>Loads a registered scene at once (the first scene; later loads wait for the frame's end).</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Errors.Add(new ArgumentException("Scene '" + name + "' couldn't be loaded: it is not registered."));
                Debug.LogError(Errors[Errors.Count - 1].Message);
                return;
            }
            foreach (GameObject root in roots.Where(r => !r.dontDestroyOnLoad).ToList()) DestroyNow(root);
            ActiveScene = name;
            buildDepth++;
            try { build(); }
            finally { buildDepth--; }
            FinishBuild(true);
            DestroyQueued();
        }

        internal static void RequestScene(string name, AsyncOperation operation)
        {
            pendingScene = name;
            pendingSceneOperation = operation;
        }

        // ---- the frame loop ------------------------------------------------------------------

        /// <summary>Runs one frame of dt real seconds.</summary>
        public static void Tick(float dt)
        {
            Time.Advance(dt);
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.awoken && !mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            // No FixedUpdate phase runs in this loop; Unity calls FixedUpdate on its fixed
            // timestep before Update.
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, "Update");
            foreach (var delay in delays.Where(d => d.due <= Time.time).ToList())
            {
                delays.Remove(delay);
                Guard(delay.action);
            }
            foreach (Coroutine routine in coroutines.ToList())
            {
                if (routine.stopped || routine.done || !routine.owner || !routine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(routine);
                    continue;
                }
                if (routine.Ready()) Step(routine);
            }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
            Guard(() => LateFrame?.Invoke());
            DestroyQueued();
            pendingSceneOperation?.Advance();
            if (pendingScene != null && (pendingSceneOperation == null || pendingSceneOperation.allowSceneActivation && pendingSceneOperation.progress >= 0.9f))
            {
                string name = pendingScene;
                AsyncOperation operation = pendingSceneOperation;
                pendingScene = null;
                pendingSceneOperation = null;
                Guard(() => LoadScene(name));
                if (operation != null) operation.Complete();
            }
            Input.EndFrame();
        }

        /// <summary>Runs frames of step seconds until seconds have passed on the clock.</summary>
        public static void Run(float seconds, float step = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-5f && !QuitRequested; t += step) Tick(Math.Min(step, seconds - t));
        }

        /// <summary>Quits as the player does: OnApplicationQuit on every behaviour, then the loop ends.</summary>
        public static void Quit()
        {
            if (QuitRequested) return;
            QuitRequested = true;
            // Only OnApplicationQuit is called, on awoken behaviours, and the flag that Run checks
            // is set. Unity's player also goes on to disable and destroy the objects, which calls
            // OnDisable and OnDestroy.
            foreach (MonoBehaviour mb in Behaviours()) if (mb.awoken) Call(mb, "OnApplicationQuit");
        }

        // ---- life cycle ----------------------------------------------------------------------

        internal static void Created(GameObject go)
        {
            if (!go.isPrefab) roots.Add(go);
            if (buildDepth > 0) building.Add(go);
        }

        internal static void AddRoot(GameObject go) { if (!go.destroyed && !go.isPrefab && !roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        internal static void ComponentAdded(Component component)
        {
            if (buildDepth > 0 || !(component is MonoBehaviour mb) || !component.gameObject.activeInHierarchy) return;
            Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (buildDepth > 0 || go.destroyed) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (nowActive) Wake(mb);
                else if (mb.awoken && mb.enabled)
                {
                    StopCoroutines(mb, c => true);
                    Call(mb, "OnDisable");
                }
            }
        }

        static void FinishBuild(bool placeholders)
        {
            if (buildDepth > 0) return;
            List<GameObject> made = building.ToList();
            building.Clear();
            if (placeholders || BuildingPrefab || made.Any(g => g.isPrefab))
                foreach (GameObject go in made.ToList()) Placeholders.Fill(go);
            foreach (GameObject go in made)
                if (go.activeInHierarchy && !go.destroyed) ActivationChanged(go, true);
        }

        internal static void QueueDestroy(Object obj) { if (!toDestroy.Contains(obj)) toDestroy.Add(obj); }

        static void DestroyQueued()
        {
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = go.transform.Descendants().Select(t => t.gameObject).ToList();
                foreach (GameObject g in tree)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>())
                        if (mb.awoken && mb.enabled && g.activeInHierarchy) Call(mb, "OnDisable");
                foreach (GameObject g in tree)
                    foreach (Component c in g.components)
                    {
                        if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
                        StopCoroutines(c as MonoBehaviour, r => true);
                        c.destroyed = true;
                    }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (GameObject g in tree) { g.destroyed = true; roots.Remove(g); }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                StopCoroutines(c as MonoBehaviour, r => true);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- reflection calls ----------------------------------------------------------------

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message method (Awake, Update, a button handler ...) as the engine does.</summary>
        public static void Call(MonoBehaviour mb, string name, object argument = null)
        {
            MethodInfo method = FindMethod(mb.GetType(), name);
            if (method == null) return;
            Guard(() =>
            {
                object result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { argument });
                // Any message method that returns an IEnumerator runs as a coroutine here, Awake
                // and Update included. Unity lets Start be a coroutine but not Awake or Update.
                if (result is IEnumerator routine) StartCoroutine(mb, routine, null);
            });
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                Errors.Add(inner);
                Debug.LogException(inner);
            }
        }

        // ---- coroutines and delays -----------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(owner, routine, methodName);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            Guard(() => coroutine.Step());
            if (coroutine.done || coroutine.stopped) coroutines.Remove(coroutine);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            if (owner == null) return;
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList())
            {
                c.stopped = true;
                coroutines.Remove(c);
            }
        }

        internal static void Delay(float seconds, Action action) { delays.Add((Time.time + seconds, action)); }
        internal static void LateFrameOnce(Action action) { Delay(0f, action); }

        // ---- Instantiate ---------------------------------------------------------------------

        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if (!(original is GameObject) && !(original is Component))
                return (Object)CloneAsset(original);
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            bool outerPrefab = BuildingPrefab;
            BuildingPrefab = false;
            buildDepth++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                if (parent != null) copy.transform.SetParent(parent, false);
                if (placed) { copy.transform.position = position; copy.transform.rotation = rotation; }
            }
            finally { buildDepth--; BuildingPrefab = outerPrefab; }
            FinishBuild(false);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = source.active;
            copy.tag = source.tag;
            copy.layer = source.layer;
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            ((RectTransform)to).sizeDelta = ((RectTransform)from).sizeDelta;
            map[source] = copy;
            map[from] = to;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in from.children.ToList())
                CopyTree(child.gameObject, map).transform.SetParent(to, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            foreach (FieldInfo field in Placeholders.SerializedFields(from.GetType(), true))
                field.SetValue(to, Remap(field.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (value is Events.UnityEventBase unityEvent) return unityEvent.CloneFor(o => (Object)Remap(o, map));
            return value;
        }

        static object CloneAsset(Object original)
        {
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            foreach (FieldInfo field in Placeholders.SerializedFields(original.GetType(), true))
                field.SetValue(copy, field.GetValue(original));
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
