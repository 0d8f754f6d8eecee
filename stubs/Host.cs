// Stand-in for the Unity player: the host's side of the engine. It steps frames (Start, physics,
// Update, Invoke and coroutines, then the destroys and scene loads of the frame), makes prefabs,
// presses keys, gives each scene's contents by build index, and starts the world afresh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s times timeScale, whereas Unity measures each frame's
        /// real duration, so its deltaTime varies.
        /// </summary>
        public const float frameTime = 1f / 60f;

        /// <summary>What the host places in each scene, by build index.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        /// <summary>Set when the game asks Application.Quit.</summary>
        public static bool quitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int? pendingScene;
        internal static AsyncOperation pendingLoad;

        sealed class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; public long order; }
        sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; }

        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static long invocationCount;

        /// <summary>A clean world: no objects, time zero, scene 0, no saved prefs, the stand-ins' state cleared.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
                DestroyNow(g);
            invocations.Clear();
            routines.Clear();
            destroyQueue.Clear();
            keysDown.Clear();
            scenes.Clear();
            pendingScene = null;
            quitRequested = false;
            Time.time = 0;
            Time.timeScale = 1;
            // Random is seeded with 1 on each reset, so runs repeat exactly; Unity seeds it
            // differently at each start.
            Random.generator = new System.Random(1);
            PlayerPrefs.values.Clear();
            SceneManagement.SceneManager.activeIndex = 0;
            RenderSettings.skybox = null;
            Application.platform = Application.machinePlatform;
            Audio.AudioMixerSnapshot.current = null;
            Advertisements.Advertisement.isInitialized = false;
            Immersv.ImmersvSDK.Reset();
            Cardboard.SDK = null;
            Physics.contacts.Clear();
        }

        /// <summary>A prefab: kept out of the scene, it gets no life cycle and Find does not see it.</summary>
        public static GameObject Prefab(string name, GameObject parent = null)
        {
            GameObject prefab = new GameObject(name, false);
            prefab.transform.SetParentRaw(parent?.transform);
            return prefab;
        }

        /// <summary>Replaces the scene at once with the contents given for this build index.</summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (GameObject g in objects.ToList())
                DestroyNow(g);
            SceneManagement.SceneManager.activeIndex = buildIndex;
            if (scenes.TryGetValue(buildIndex, out Action fill))
                fill();
        }

        /// <summary>The key is down during the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        public static void Run(float seconds)
        {
            float end = Time.time + seconds - frameTime / 2;
            while (Time.time < end)
                Step();
        }

        public static void Step()
        {
            Time.frameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            // Unlike Unity, a frame here calls no FixedUpdate or LateUpdate, and physics gets one
            // Simulate call spanning the whole frame instead of fixed-rate steps.
            Physics.Simulate(Time.deltaTime);
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Runs(b))
                    Call(b, "Update");
            RunInvocations();
            RunRoutines();
            foreach (Object o in destroyQueue.ToList())
                DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene is int next)
            {
                pendingScene = null;
                LoadScene(next);
                pendingLoad.isDone = true;
            }
            keysDown.Clear();
        }

        internal static List<T> Live<T>() where T : Component =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static List<MonoBehaviour> Behaviours() => Live<MonoBehaviour>();

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.owner.live && b.owner.activeInHierarchy;

        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour b in Behaviours())
                    if (!b.started && Runs(b))
                    {
                        b.started = again = true;
                        Call(b, "Start");
                    }
            }
        }

        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour b))
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled)
                Call(b, "OnEnable");
        }

        internal static void WakeTree(GameObject g)
        {
            if (!g.activeInHierarchy)
                return;
            foreach (Component c in g.components.ToList())
                Wake(c);
            foreach (Transform child in g.transform.children.ToList())
                WakeTree(child.gameObject);
        }

        /// <summary>Calls a method by name, private ones and those of base classes too, as Unity does.</summary>
        internal static object Call(MonoBehaviour target, string name, params object[] args)
        {
            MethodInfo method = Find(target.GetType(), name, args.Length);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs a script's exception and goes on with the frame.
                Console.Error.WriteLine($"Exception in {target.GetType().Name}.{name}: {e.InnerException}");
                return null;
            }
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        /// <summary>Sends a message to every behaviour of the object.</summary>
        internal static void Send(GameObject target, string name, object arg)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed)
                    Call(b, name, arg);
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat) =>
            invocations.Add(new Invocation { owner = owner, method = method, due = Time.time + delay, repeat = repeat, order = invocationCount++ });

        internal static void Cancel(MonoBehaviour owner, string method) =>
            invocations.RemoveAll(i => ReferenceEquals(i.owner, owner) && i.method == method);

        static void RunInvocations()
        {
            while (true)
            {
                Invocation next = invocations.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ThenBy(i => i.order).FirstOrDefault();
                if (next == null)
                    return;
                invocations.Remove(next);
                if (next.owner.destroyed || !next.owner.owner.live)
                    continue;
                if (next.repeat >= 0)
                {
                    next.due += next.repeat;
                    next.order = invocationCount++;
                    invocations.Add(next);
                }
                Call(next.owner, next.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body, frame = Time.frameCount };
            if (Advance(routine))
                routines.Add(routine);
            return new Coroutine();
        }

        static bool Advance(Routine routine)
        {
            try
            {
                return routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"Exception in coroutine of {routine.owner.GetType().Name}: {e}");
                return false;
            }
        }

        static void RunRoutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                // Any yielded value other than an unfinished AsyncOperation resumes the coroutine
                // on the next frame. A WaitForSeconds here waits one frame, where Unity holds the
                // coroutine for its seconds.
                if (routine.owner.destroyed || !routine.owner.owner.live || !routine.owner.owner.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.frame < Time.frameCount && !(routine.body.Current is AsyncOperation { isDone: false }))
                {
                    routine.frame = Time.frameCount;
                    if (!Advance(routine))
                        routines.Remove(routine);
                }
            }
        }

        /// <summary>Instantiate: a deep copy of the object and its children. References that point inside the
        /// original's hierarchy are pointed at the copy, and the copy wakes once it is whole.</summary>
        internal static GameObject Clone(GameObject original, (Vector3 position, Quaternion rotation)? pose)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = pose?.position ?? original.transform.position;
            copy.transform.localRotation = pose?.rotation ?? original.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            WakeTree(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name, true) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component added = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(added);
                map[c] = added;
            }
            foreach (Transform child in original.transform.children.ToList())
                CopyTree(child.gameObject, map).transform.SetParentRaw(copy.transform);
            return copy;
        }

        // Serialized fields (public or [SerializeField]) are copied, as Unity copies them; the rest keep
        // their initial values.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Other reference fields, such as a List or a serializable class, are shared by the
            // original and the copy here, where Unity gives the copy its own. Arrays are cloned,
            // and element references inside the hierarchy are remapped.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b)
                ((Behaviour)to).isEnabled = b.isEnabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy))
                return copy;
            if (value is Array array)
            {
                Array copied = (Array)array.Clone();
                for (int i = 0; i < copied.Length; i++)
                    copied.SetValue(Remap(copied.GetValue(i), map), i);
                return copied;
            }
            return value;
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList())
                    DestroyNow(child.gameObject);
                g.destroyed = true;
                foreach (Component c in g.components)
                    MarkDestroyed(c);
                objects.Remove(g);
                g.transform.parentTransform?.children.Remove(g.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                MarkDestroyed(c);
                c.owner.components.Remove(c);
            }
        }

        // A behaviour that has woken gets OnDestroy as it goes, as in Unity.
        static void MarkDestroyed(Component c)
        {
            if (c is MonoBehaviour { awoken: true } b)
                Call(b, "OnDestroy");
            c.destroyed = true;
        }
    }
}
