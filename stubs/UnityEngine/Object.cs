// Stand-in for Unity's Object, GameObject, Component, Behaviour, MonoBehaviour and Transform:
// the hierarchy, activation and the life cycle messages, run by Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Unity applies this only to root objects; this stub marks the root of whatever object is
        /// passed, so calling it on a child keeps its whole hierarchy.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.transform.root.gameObject.keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool active = true;

        public int layer;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Refresh();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (!Engine.building)
                component.UpdateState();
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
                Engine.Call(component, methodName, value);
        }

        /// <summary>
        /// Unlike Unity, a name with '/' is not read as a hierarchy path here; only the exact name
        /// matches.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        /// <summary>Brings every behaviour below this object in line with its active state.</summary>
        internal void Refresh()
        {
            if (Engine.building)
                return;
            foreach (Component component in components.ToArray())
                component.UpdateState();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Refresh();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void UpdateState()
        {
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, running, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                if (!Engine.building)
                    UpdateState();
            }
        }

        internal override void UpdateState()
        {
            bool active = gameObject.activeInHierarchy && !destroyed;
            if (active && !awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
            bool run = active && isEnabled;
            if (run != running)
            {
                running = run;
                Engine.Call(this, run ? "OnEnable" : "OnDisable");
            }
            if (!active)
                Engine.routines.RemoveAll(r => ReferenceEquals(r.owner, this));
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Routine started = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(started);
            Engine.Step(started);
            return new Coroutine();
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.scaledTime + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 forward { get; set; } = new Vector3(0f, 0f, 1f);

        public Transform root => parent == null ? this : parent.root;

        public Vector3 localPosition { get; set; }

        /// <summary>
        /// Unlike Unity, parent rotation and scale are ignored: world position is just the sum of
        /// local positions up the parent chain.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
            gameObject.Refresh();
        }

        /// <summary>
        /// Unity also reads a '/' path here; this stub matches direct children by exact name only.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.name == name && !c.destroyed);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.magnitude > 0f)
                forward = direction.normalized;
        }
    }
}
