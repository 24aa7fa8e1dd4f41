// Stand-in for UnityEngine.GameObject (Unity 4 API): a node of the scene holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds a scene node's component list, with its Transform added first, and its own active
    /// flag; whether it counts as active walks up the parent chain, and component lookups, child
    /// searches and name-based messages all run over these lists, while scene entry, awakening and
    /// message dispatch are handed to Engine.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComponent;
        internal bool activeSelfFlag = true;
        internal bool inScene;
        internal bool dontDestroyOnLoad;

        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        // Instantiate builds copies outside the scene first (addToScene false) and puts them in afterwards.
        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            transformComponent = new Transform();
            transformComponent.owner = this;
            components.Add(transformComponent);
            if (addToScene)
            {
                Engine.AddToScene(this);
            }
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                GameObject go = this;
                while (go != null)
                {
                    if (!go.activeSelfFlag)
                    {
                        return false;
                    }
                    Transform parent = go.transformComponent.parentTransform;
                    go = parent == null ? null : parent.owner;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfFlag = value;
            Engine.ActiveChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            // Only the first type named by each RequireComponent is added here; Unity also adds
            // the second and third types that the attribute can name.
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }
            Component c = AttachNew(componentType);
            if (inScene && activeInHierarchy)
            {
                Engine.Awaken(c);
            }
            return c;
        }

        internal Component AttachNew(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            List<T> result = new List<T>();
            CollectInChildren(this, includeInactive, result);
            return result.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> result) where T : Component
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                if (c is T)
                {
                    result.Add((T)c);
                }
            }
            foreach (Transform child in go.transformComponent.children)
            {
                CollectInChildren(child.owner, includeInactive, result);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour && !c.destroyed)
                {
                    received |= Engine.SendByName(c, methodName, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public static GameObject Find(string name)
        {
            return Engine.FindGameObject(name);
        }
    }
}
