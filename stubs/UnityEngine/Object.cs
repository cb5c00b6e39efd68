// Stand-in for the game engine's object model: a plain, headless replacement, not the engine itself.
// Objects, components and messages (Awake, OnEnable, Start, Update, OnDisable) behave as the game's
// code expects; the frame loop that drives them is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Unlike Unity, which destroys the object at the end of the current frame, this stub
        /// destroys it at once, so later code in the same frame already sees it as null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null) go.DestroyTree();
            else if (obj is Component) ((Component)obj).gameObject.RemoveComponent((Component)obj);
            else obj.destroyed = true;
        }

        // Copies a prefab: the object, its children and their components, as a new root object.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject;
            if (go != null) return (T)(Object)go.CloneTree();
            Component c = (Component)(Object)original;
            GameObject clone = c.gameObject.CloneTree();
            return (T)(Object)clone.components[c.gameObject.components.IndexOf(c)];
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Unity logs a warning and keeps nothing when the object is not a root, but this stub
            // marks the root of whatever hierarchy the object is in.
            go.transform.root.gameObject.keptOnLoad = true;
        }

        // A destroyed object compares equal to null, so the game's "if (x == null)" sees it gone.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Unity returns the name followed by the type name in brackets, but this stub returns the
        /// name alone.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool keptOnLoad;

        public Transform transform { get; private set; }

        // As the engine's, an object answers for itself where a component would.
        public GameObject gameObject
        {
            get { return this; }
        }

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a new object a plain Transform, but here every object gets a
            // RectTransform.
            transform = new RectTransform();
            transform.Attach(this);
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) ActivationChanged(value);
        }

        internal void ActivationChanged(bool nowActive)
        {
            foreach (Component c in components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null) b.ActivationChanged(nowActive);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active) child.gameObject.ActivationChanged(nowActive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                Blanks.Fill(b, false);
                b.fillAfterAwake = true;
                b.Added();
            }
            return c;
        }

        // No scene holds the components the game looks up, so a missing one is added, blank, the
        // first time the game asks for it.
        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                T t = c as T;
                if (t != null) return t;
            }
            return Addable(typeof(T)) ? AddComponent(typeof(T)) as T : null;
        }

        internal static bool Addable(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Transform).IsAssignableFrom(type);
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T found = FindInChildren<T>();
            // On a miss, or on an inactive object, this falls back to GetComponent, which returns
            // a component of this object even while it is inactive, or adds a blank one. Unity
            // returns only components found on active objects, and null otherwise.
            return found != null ? found : GetComponent<T>();
        }

        T FindInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            foreach (Component c in components)
            {
                T t = c as T;
                if (t != null) return t;
            }
            foreach (Transform child in transform.children)
            {
                T t = child.gameObject.FindInChildren<T>();
                if (t != null) return t;
            }
            return null;
        }

        internal GameObject CloneTree()
        {
            // Unity names a copy after its original with "(Clone)" appended, but this stub keeps
            // the same name.
            GameObject clone = new GameObject(name);
            clone.active = active;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component copy = c.CloneFor(clone);
                clone.components.Add(copy);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CloneTree().transform.SetParent(clone.transform);
            }
            foreach (Component c in clone.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null) b.Added();
            }
            return clone;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                T t = c as T;
                if (t != null) found.Add(t);
            }
            return found.ToArray();
        }

        internal void RemoveComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null) b.ActivationChanged(false);
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            if (activeInHierarchy) ActivationChanged(false);
            // Unity sends OnDestroy to each component after OnDisable, but this stub sends only
            // OnDisable, through ActivationChanged.
            MarkDestroyed();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            else Engine.roots.Remove(this);
        }

        void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.roots.ToArray())
            {
                GameObject found = root.FindActive(name);
                if (found != null) return found;
            }
            return null;
        }

        GameObject FindActive(string name)
        {
            if (!active) return null;
            if (this.name == name) return this;
            foreach (Transform child in transform.children)
            {
                GameObject found = child.gameObject.FindActive(name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        // A component goes by its object's name.
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal void Attach(GameObject go)
        {
            gameObject = go;
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal Component CloneFor(GameObject go)
        {
            // This is a shallow copy, so the copy's fields still point at the original's objects
            // and components. Unity's Instantiate points references within the copied hierarchy at
            // the copies instead.
            Component copy = (Component)MemberwiseClone();
            copy.Attach(go);
            Behaviour b = copy as Behaviour;
            if (b != null) b.awoken = b.started = b.onEnableCalled = false;
            return copy;
        }

        public T[] GetComponents<T>() where T : class
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Transform root
        {
            get { return parent == null ? this : parent.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // Only the parents' positions are summed. Unity also applies the parents' rotation and
            // scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // A child that no scene holds is made, blank, the first time the game asks for it.
        public Transform GetChild(int index)
        {
            while (children.Count <= index) new GameObject("Child " + children.Count).transform.SetParent(this);
            return children[index];
        }

        /// <summary>
        /// Unity's SetParent with one argument keeps the world position. Here the local position is
        /// kept, and only the two-argument overload can keep the world position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(gameObject);
            if (was != gameObject.activeInHierarchy) gameObject.ActivationChanged(!was);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            SetParent(newParent);
            if (worldPositionStays) position = world;
        }

        // Looks a path of child names up, "A/B/C", below this transform. No scene holds the
        // children, so a missing one is made, blank, the first time the game asks for it.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.children.Find(c => c.gameObject.name == part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(t);
                }
                t = next;
            }
            return t;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Unity measures anchoredPosition from the anchors. Here it is simply the x and y of
            // localPosition.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;
        internal bool fillAfterAwake;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!awoken || !gameObject.activeInHierarchy) return;
                if (value) Enable();
                else Disable();
            }
        }

        public bool isActiveAndEnabled
        {
            get { return !destroyed && isEnabled && gameObject.activeInHierarchy; }
        }

        internal void Added()
        {
            if (gameObject.activeInHierarchy) ActivationChanged(true);
        }

        internal void ActivationChanged(bool nowActive)
        {
            if (nowActive)
            {
                if (!awoken)
                {
                    awoken = true;
                    Engine.behaviours.Add(this);
                    SendMessage("Awake");
                    if (fillAfterAwake) Blanks.Fill(this, true);
                }
                if (isEnabled && !destroyed && gameObject.activeInHierarchy) Enable();
            }
            else Disable();
        }

        void Enable()
        {
            if (onEnableCalled) return;
            onEnableCalled = true;
            SendMessage("OnEnable");
        }

        void Disable()
        {
            if (!onEnableCalled) return;
            onEnableCalled = false;
            SendMessage("OnDisable");
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal void SendMessage(string message)
        {
            MethodInfo m;
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Resume();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        // Stops the coroutine that StartCoroutine was given this enumerator for.
        public void StopCoroutine(System.Collections.IEnumerator routine)
        {
            foreach (Coroutine c in Engine.coroutines)
            {
                if (c.Started(this, routine)) c.done = true;
            }
        }
    }
}
