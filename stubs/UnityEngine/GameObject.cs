// Stand-in for Unity's scene objects: Object, GameObject, Component, Transform, RectTransform,
// Behaviour and MonoBehaviour. There is no prefab here, so Transform.Find makes a named child that
// is not there yet and GetComponent<T> adds a missing T: a view binds to its prefab's paths as it
// would in Unity. Every transform is a RectTransform.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Declares no == operator, so a destroyed object still compares unequal to null, unlike Unity,
    /// where a destroyed object equals null.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// On a component this is its own field, null unless set, unlike Unity, where a component's
        /// name is its GameObject's name.
        /// </summary>
        public string name;

        /// <summary>The copy of a blank placeholder prefab: a new object of the same name.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            // Copies neither components nor children and keeps the name as it is, unlike Unity,
            // which copies both and adds (Clone) to the name.
            return new GameObject(original.name);
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once and ignores a component, unlike Unity, which destroys
            // components too and waits for the end of the frame.
            var gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.transform.SetParent(null);
                gameObject.Remove();
            }
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private bool _active = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Add(typeof(RectTransform));
            if (inScene) Engine.Objects.Add(this);
        }

        public Transform transform { get { return (Transform)_components[0]; } }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Calls no OnEnable or OnDisable, unlike Unity, which calls them when the active state
        /// changes.
        /// </summary>
        public void SetActive(bool value) { _active = value; }

        public T GetComponent<T>()
        {
            foreach (var component in _components)
            {
                if (component is T) return (T)(object)component;
            }
            if (typeof(T).IsAbstract || !typeof(Component).IsAssignableFrom(typeof(T))) return default(T);
            return (T)(object)Add(typeof(T));
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Add(typeof(T));
        }

        public IEnumerable<Component> components { get { return _components; } }

        private Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.Behaviours.Add(behaviour);
                behaviour.SendMessage("Awake");
            }
            return component;
        }

        internal void Remove()
        {
            Engine.Objects.Remove(this);
            foreach (var component in _components)
            {
                if (component is MonoBehaviour) Engine.Behaviours.Remove((MonoBehaviour)component);
            }
            foreach (var child in new List<Transform>(transform.children)) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            // Adds offsets only, with no parent rotation or scale, unlike Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Finds the child at a path such as "ImgOffline/BtnGet", making each missing one.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = current.children.Find(child => child.gameObject.name == part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(current, false);
                }
                current = next;
            }
            return current;
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            if (worldPositionStays) position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    /// <summary>Gets Awake when added, Start before its first frame and Update on each frame while
    /// its GameObject is active, found by name as Unity finds them.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void SendMessage(string method)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null)
                {
                    info.Invoke(this, null);
                    return;
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    /// <summary>The host's hold on the stand-in: the scene's objects and the frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();

        /// <summary>The objects that have no parent, in the order they were made.</summary>
        public static List<GameObject> Roots()
        {
            return Objects.FindAll(obj => obj.transform.parent == null);
        }

        /// <summary>One frame: Time advances by step, then every live MonoBehaviour runs.</summary>
        public static void RunFrame(float step)
        {
            Time.deltaTime = step;
            Time.time += step;
            Time.frameCount++;
            foreach (var behaviour in Behaviours.ToArray())
            {
                if (!Behaviours.Contains(behaviour) || !behaviour.isActiveAndEnabled) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.SendMessage("Start");
                }
                behaviour.SendMessage("Update");
            }
        }
    }
}
