// Stand-in for the Unity player loop (host API, not a Unity type): scene, frame order, messages, coroutines, Invoke, Instantiate, Destroy, levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Only these messages are ever sent. Unity also sends FixedUpdate, LateUpdate, collision
        /// and trigger messages and others, and nothing in this loop calls them.
        /// </summary>
        private enum Message
        {
            Awake,
            OnEnable,
            Start,
            Update,
            OnGUI,
            OnDisable,
            OnDestroy,
            OnLevelWasLoaded
        }

        private sealed class InvokeEntry
        {
            internal MonoBehaviour target;
            internal string methodName;
            internal double due;
            internal bool cancelled;
        }

        private sealed class PendingDestroy
        {
            internal Object target;
            internal double due;
        }

        // Waits end when the clock is within this of their time (steps like 0.02 do not add up exactly).
        private const double Epsilon = 1e-5;

        private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly string[] MessageNames = Enum.GetNames(typeof(Message));
        private static readonly Dictionary<Type, MethodInfo[]> messageTables = new Dictionary<Type, MethodInfo[]>();
        private static readonly Dictionary<string, MethodInfo> namedMethods = new Dictionary<string, MethodInfo>();
        private static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();

        private static readonly List<GameObject> sceneObjects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        private static string pendingLevel;

        // The last exception a game callback threw (logged, and the frame went on). Tests assert it stays null.
        public static Exception LastException { get; set; }

        // ---- Host API ----

        // Everything in the scene is destroyed as when the application quits (OnDisable, OnDestroy).
        public static void Reset()
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.destroyed && go.transformComponent.parentTransform == null)
                {
                    DestroyGameObject(go);
                }
            }
            foreach (Object asset in Resources.AllAssets())
            {
                if (asset is GameObject)
                {
                    MarkDestroyed((GameObject)asset);
                }
                asset.destroyed = true;
            }
            sceneObjects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            scenes.Clear();
            pendingLevel = null;
            LastException = null;
            Resources.Reset();
            Time.Reset();
            Application.Reset();
            AudioListener.Reset();
            Input.Reset();
            Screen.Reset();
            SystemInfo.Reset();
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            Time.Advance(deltaTime);
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            List<Component> engineParts = new List<Component>();
            foreach (Component c in Snapshot())
            {
                if (c is MonoBehaviour)
                {
                    behaviours.Add((MonoBehaviour)c);
                }
                else if (c is Animator || c is Animation || c is AudioSource || c is Rigidbody)
                {
                    engineParts.Add(c);
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (!mb.started && IsLive(mb))
                {
                    mb.started = true;
                    IEnumerator routine = Send(mb, Message.Start, null) as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(mb, routine, null);
                    }
                }
            }
            Dispatch(behaviours, Message.Update);
            RunCoroutines();
            RunInvokes();
            // Rigidbodies advance once per frame, by the frame's time and after Update. Unity
            // steps physics at a fixed timestep before Update, which can mean several steps or
            // none in one frame.
            foreach (Component c in engineParts)
            {
                if (!c.destroyed && c.owner.inScene && c.owner.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabledFlag))
                {
                    c.EngineStep(Time.deltaTime, Time.unscaledDeltaTime);
                }
            }
            // OnGUI runs once per frame here. Unity calls it at least twice per frame, for layout
            // and repaint, and again for each input event.
            Dispatch(behaviours, Message.OnGUI);
            RunDestroys();
            RunLevelLoad();
            Input.EndFrame();
        }

        public static void Frames(int count, float deltaTime = 0.02f)
        {
            for (int i = 0; i < count; i++)
            {
                Frame(deltaTime);
            }
        }

        // Frames until that much unscaled time has passed.
        public static void RunFor(float seconds, float deltaTime = 0.02f)
        {
            Frames((int)Math.Ceiling(seconds / deltaTime - 1e-4), deltaTime);
        }

        // Frames until the condition holds (checked before each frame); false if maxSeconds passed first.
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f, float deltaTime = 0.02f)
        {
            double elapsed = 0;
            while (!condition())
            {
                if (elapsed >= maxSeconds - Epsilon)
                {
                    return false;
                }
                Frame(deltaTime);
                elapsed += deltaTime;
            }
            return true;
        }

        // What Application.LoadLevel(name) builds; the level index is the registration order.
        public static void RegisterScene(string name, Action build)
        {
            int index = SceneIndex(name);
            if (index >= 0)
            {
                scenes[index] = new KeyValuePair<string, Action>(name, build);
            }
            else
            {
                scenes.Add(new KeyValuePair<string, Action>(name, build));
            }
        }

        // ---- Scene ----

        internal static void AddToScene(GameObject go)
        {
            go.inScene = true;
            sceneObjects.Add(go);
        }

        // A registered prefab leaves the scene (no callbacks): never found, updated or unloaded.
        internal static void MakeAsset(GameObject go)
        {
            List<GameObject> tree = Tree(go);
            foreach (GameObject g in tree)
            {
                g.inScene = false;
            }
            sceneObjects.RemoveAll(g => !g.inScene);
        }

        private static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> result = new List<GameObject>();
            CollectTree(root, result);
            return result;
        }

        private static void CollectTree(GameObject go, List<GameObject> result)
        {
            result.Add(go);
            foreach (Transform child in go.transformComponent.children)
            {
                CollectTree(child.owner, result);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transformComponent.children)
            {
                MarkDestroyed(child.owner);
            }
        }

        private static bool IsLive(Behaviour b)
        {
            return !b.destroyed && b.enabledFlag && b.owner.inScene && b.owner.activeInHierarchy;
        }

        private static List<Component> Snapshot()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject go in sceneObjects)
            {
                if (go.activeInHierarchy)
                {
                    live.AddRange(go.components);
                }
            }
            return live;
        }

        internal static List<Component> LiveComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (GameObject go in sceneObjects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (type.IsInstanceOfType(c))
                        {
                            result.Add(c);
                        }
                    }
                }
            }
            return result;
        }

        internal static Object FindObject(Type type)
        {
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                return sceneObjects.Find(go => go.activeInHierarchy);
            }
            List<Component> found = LiveComponents(type);
            return found.Count > 0 ? found[0] : null;
        }

        // GameObject.Find: a name or a "a/b" path (leading "/" = from a root), active scene objects only.
        internal static GameObject FindGameObject(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = (rooted ? name.Substring(1) : name).Split('/');
            string last = parts[parts.Length - 1];
            foreach (GameObject go in sceneObjects)
            {
                if (go.name != last || !go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = go.transformComponent.parentTransform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    match = t != null && t.name == parts[i];
                    t = t == null ? null : t.parentTransform;
                }
                if (match && (!rooted || t == null))
                {
                    return go;
                }
            }
            return null;
        }

        // ---- Lifetime messages ----

        private static MethodInfo[] MessageTable(Type type)
        {
            MethodInfo[] table;
            if (!messageTables.TryGetValue(type, out table))
            {
                table = new MethodInfo[MessageNames.Length];
                if (typeof(MonoBehaviour).IsAssignableFrom(type))
                {
                    for (int i = 0; i < table.Length; i++)
                    {
                        table[i] = FindMethod(type, MessageNames[i], (Message)i == Message.OnLevelWasLoaded ? 1 : 0);
                    }
                }
                messageTables[type] = table;
            }
            return table;
        }

        // The first declaration found from the runtime type up (any visibility); paramCount -1 = none or one.
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + paramCount;
            MethodInfo found;
            if (namedMethods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    int count = m.GetParameters().Length;
                    if (m.Name == name && !m.IsGenericMethodDefinition && (paramCount < 0 ? count <= 1 : count == paramCount))
                    {
                        found = m;
                        break;
                    }
                }
            }
            namedMethods[key] = found;
            return found;
        }

        private static object Call(Component target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        private static void Report(Exception e)
        {
            LastException = e;
            Debug.LogError(e.ToString());
        }

        private static object Send(Component target, Message message, object arg)
        {
            MethodInfo m = MessageTable(target.GetType())[(int)message];
            if (m == null)
            {
                return null;
            }
            return Call(target, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }

        private static void Dispatch(List<MonoBehaviour> behaviours, Message message)
        {
            foreach (MonoBehaviour mb in behaviours)
            {
                MethodInfo m = MessageTable(mb.GetType())[(int)message];
                if (m != null && mb.started && IsLive(mb))
                {
                    Call(mb, m, null);
                }
            }
        }

        internal static bool SendByName(Component target, string methodName, object value)
        {
            MethodInfo m = FindMethod(target.GetType(), methodName, -1);
            if (m == null)
            {
                return false;
            }
            Call(target, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            return true;
        }

        // Awake once, then OnEnable when enabled; for a component whose object is (or became) active in the scene.
        internal static void Awaken(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, Message.Awake, null);
            }
            Behaviour b = c as Behaviour;
            if (b != null && !b.enableDelivered && IsLive(b))
            {
                b.enableDelivered = true;
                b.EngineEnable();
                Send(b, Message.OnEnable, null);
            }
        }

        // OnDisable when it had OnEnable; the object going inactive or away also stops its coroutines.
        private static void Sleep(Component c, bool stopCoroutines)
        {
            if (c.enableDelivered)
            {
                c.enableDelivered = false;
                c.EngineDisable();
                Send(c, Message.OnDisable, null);
            }
            if (stopCoroutines && c is MonoBehaviour)
            {
                StopCoroutines((MonoBehaviour)c, co => true);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.awoken || b.destroyed || !b.owner.inScene || !b.owner.activeInHierarchy)
            {
                return;
            }
            if (b.enabledFlag)
            {
                Awaken(b);
            }
            else
            {
                Sleep(b, false);
            }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (!go.inScene || go.destroyed || go.activeInHierarchy == wasActive)
            {
                return;
            }
            if (wasActive)
            {
                DeactivateTree(go, true);
            }
            else
            {
                ActivateTree(go);
            }
        }

        private static void ActivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy || go.destroyed)
                {
                    return;
                }
                if (!c.destroyed)
                {
                    Awaken(c);
                }
            }
            foreach (Transform child in go.transformComponent.children.ToArray())
            {
                if (child.owner.activeSelfFlag)
                {
                    ActivateTree(child.owner);
                }
            }
        }

        private static void DeactivateTree(GameObject go, bool isRoot)
        {
            if (!isRoot && !go.activeSelfFlag)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                Sleep(c, true);
            }
            foreach (Transform child in go.transformComponent.children.ToArray())
            {
                DeactivateTree(child.owner, false);
            }
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            PendingDestroy pending = new PendingDestroy();
            pending.target = obj;
            pending.due = Time.timeExact + delay;
            destroys.Add(pending);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject)
            {
                DestroyGameObject((GameObject)obj);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (obj is Component)
            {
                Component c = (Component)obj;
                if (c.owner.inScene)
                {
                    Sleep(c, true);
                    if (c.awoken)
                    {
                        Send(c, Message.OnDestroy, null);
                    }
                }
                c.owner.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> tree = Tree(go);
            if (go.inScene)
            {
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        Sleep(c, true);
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c.awoken && !c.destroyed)
                        {
                            Send(c, Message.OnDestroy, null);
                        }
                    }
                }
            }
            Transform parent = go.transformComponent.parentTransform;
            if (parent != null)
            {
                parent.children.Remove(go.transformComponent);
            }
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
            }
            sceneObjects.RemoveAll(g => g.destroyed);
        }

        private static void RunDestroys()
        {
            while (destroys.Count > 0)
            {
                List<PendingDestroy> due = destroys.FindAll(d => d.due <= Time.timeExact + Epsilon);
                if (due.Count == 0)
                {
                    return;
                }
                destroys.RemoveAll(d => due.Contains(d));
                foreach (PendingDestroy d in due)
                {
                    DestroyNow(d.target);
                }
            }
        }

        // ---- Levels ----

        internal static void RequestLevel(string name)
        {
            pendingLevel = name;
        }

        private static int SceneIndex(string name)
        {
            return scenes.FindIndex(s => s.Key == name);
        }

        private static void RunLevelLoad()
        {
            if (pendingLevel == null)
            {
                return;
            }
            string name = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.destroyed && go.transformComponent.parentTransform == null && !go.dontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
            // A name that was never registered still unloads the scene, sets loadedLevelName and
            // passes -1 to OnLevelWasLoaded. Unity instead logs an error and keeps the current
            // level.
            int index = SceneIndex(name);
            Application.loadedLevelName = name;
            if (index >= 0)
            {
                try
                {
                    scenes[index].Value();
                }
                catch (Exception e)
                {
                    Report(e);
                }
            }
            foreach (Component c in Snapshot())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && IsLive(mb))
                {
                    Send(mb, Message.OnLevelWasLoaded, index);
                }
            }
        }

        // ---- Coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.destroyed || !owner.owner.inScene || !owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.owner = owner;
            co.routine = routine;
            co.methodName = methodName;
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static IEnumerator CallForCoroutine(MonoBehaviour owner, string methodName, object value)
        {
            MethodInfo m = FindMethod(owner.GetType(), methodName, -1);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Call(owner, m, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine co in coroutines)
            {
                if (ReferenceEquals(co.owner, owner) && !co.done && match(co))
                {
                    co.done = true;
                }
            }
        }

        private static void Step(Coroutine co)
        {
            co.waitFor = null;
            co.resumeTime = double.NegativeInfinity;
            co.waitFrame = int.MinValue;
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more || co.done)
            {
                co.done = true;
                return;
            }
            object yielded = co.routine.Current;
            if (yielded is WaitForSeconds)
            {
                co.resumeTime = Time.timeExact + ((WaitForSeconds)yielded).seconds;
                // It starts waiting at the end of the frame, so even a wait of 0 resumes in a later frame.
                co.waitFrame = Time.frameCount;
            }
            else if (yielded is Coroutine)
            {
                co.waitFor = (Coroutine)yielded;
            }
            else if (yielded is IEnumerator)
            {
                co.waitFor = StartCoroutine(co.owner, (IEnumerator)yielded, null);
            }
            // Any other yielded value makes the routine wait for the next frame here. In Unity a
            // WaitForEndOfFrame resumes later in the same frame.
            if (co.waitFor == null && co.resumeTime == double.NegativeInfinity)
            {
                co.waitFrame = Time.frameCount;
            }
        }

        private static void RunCoroutines()
        {
            if (coroutines.Count == 0)
            {
                return;
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                {
                    continue;
                }
                if (co.owner.destroyed || !co.owner.owner.inScene || !co.owner.owner.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if ((co.waitFor != null && !co.waitFor.done) || Time.timeExact < co.resumeTime - Epsilon || Time.frameCount <= co.waitFrame)
                {
                    continue;
                }
                Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour target, string methodName, float time)
        {
            InvokeEntry entry = new InvokeEntry();
            entry.target = target;
            entry.methodName = methodName;
            entry.due = Time.timeExact + time;
            invokes.Add(entry);
        }

        private static void RunInvokes()
        {
            if (invokes.Count == 0)
            {
                return;
            }
            foreach (InvokeEntry e in invokes.OrderBy(i => i.due).ToArray())
            {
                if (e.cancelled)
                {
                    continue;
                }
                if (e.target.destroyed)
                {
                    e.cancelled = true;
                    continue;
                }
                if (e.due > Time.timeExact + Epsilon)
                {
                    continue;
                }
                e.cancelled = true;
                MethodInfo m = FindMethod(e.target.GetType(), e.methodName, 0);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.methodName + " couldn't be called.");
                }
                else
                {
                    Call(e.target, m, null);
                }
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject sourceRoot = original as GameObject;
            if (sourceRoot == null && original is Component)
            {
                sourceRoot = ((Component)original).owner;
            }
            if (sourceRoot == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            GameObject copy = CopyTree(sourceRoot, map, sources);
            copy.name = sourceRoot.name + "(Clone)";
            foreach (Component source in sources)
            {
                Component target = (Component)map[source];
                if (source is MonoBehaviour)
                {
                    CopyFields(source, target, map);
                }
                else
                {
                    target.CopyFrom(source);
                }
            }
            if (position.HasValue)
            {
                copy.transformComponent.localPosition = position.Value;
                copy.transformComponent.localRotation = rotation.Value;
            }
            foreach (GameObject g in Tree(copy))
            {
                AddToScene(g);
            }
            if (copy.activeSelfFlag)
            {
                ActivateTree(copy);
            }
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.activeSelfFlag = source.activeSelfFlag;
            Transform st = source.transformComponent;
            Transform ct = copy.transformComponent;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            map[source] = copy;
            map[st] = ct;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = copy.AttachNew(c.GetType());
                if (c is Behaviour)
                {
                    ((Behaviour)cc).enabledFlag = ((Behaviour)c).enabledFlag;
                }
                map[c] = cc;
                sources.Add(c);
            }
            foreach (Transform child in st.children)
            {
                GameObject childCopy = CopyTree(child.owner, map, sources);
                childCopy.transformComponent.parentTransform = ct;
                ct.children.Add(childCopy.transformComponent);
            }
            return copy;
        }

        // Serialized fields as Unity sees them: public or [SerializeField], not static/readonly/[NonSerialized],
        // of a type Unity stores (Objects, values, strings, arrays and List<T> of those, [Serializable] classes).
        private static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] fields;
            if (!serializedFields.TryGetValue(type, out fields))
            {
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(Declared))
                    {
                        if (!f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType))
                        {
                            list.Add(f);
                        }
                    }
                }
                fields = list.ToArray();
                serializedFields[type] = fields;
            }
            return fields;
        }

        private static bool IsSerializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                return type.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(type.GetGenericArguments()[0]);
            }
            // Every struct counts as stored here, and the whole struct value is copied without its
            // references being remapped. Unity does not serialize a custom struct that is not
            // marked [Serializable].
            if (type.IsValueType)
            {
                return true;
            }
            return type.IsClass && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false);
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(source.GetType()))
            {
                f.SetValue(target, Remap(f.GetValue(source), map));
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            // A null field of a [Serializable] class type stays null in the copy. Unity's
            // serializer cannot store null for such a class and gives the copy a new default
            // instance.
            if (value == null)
            {
                return null;
            }
            if (value is Object)
            {
                Object copy;
                return map.TryGetValue((Object)value, out copy) ? copy : value;
            }
            Type type = value.GetType();
            if (type.IsArray)
            {
                Array source = (Array)value;
                Array result = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    result.SetValue(Remap(source.GetValue(i), map), i);
                }
                return result;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    result.Add(Remap(item, map));
                }
                return result;
            }
            if (type.IsClass && type != typeof(string) && IsSerializable(type))
            {
                object result = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, result, map);
                return result;
            }
            return value;
        }
    }
}
