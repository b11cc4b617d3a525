// Stand-in for UnityEngine.GameObject: components, activation, tags, Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _keep;
        private bool _activeSelf = true;
        private Transform _transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components.Contains(typeof(RectTransform));
            _transform = rect ? new RectTransform() : new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            EngineHost.AllObjects.Add(this);
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform) && type != typeof(Transform))
                {
                    AddComponent(type);
                }
            }
        }

        public Transform transform => _transform;

        public GameObject gameObject => this;

        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag is set that is not defined in
        /// the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => _activeSelf;

        // Instantiate sets the clone's state before its components come alive.
        internal void SetActiveSilently(bool value)
        {
            _activeSelf = value;
        }

        public bool activeInHierarchy
        {
            get
            {
                if (_destroyed || !_activeSelf)
                {
                    return false;
                }
                Transform parent = _transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value || _destroyed)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive != activeInHierarchy)
            {
                EngineHost.ActiveChanged(this, !wasActive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                if (!(_transform is RectTransform))
                {
                    RectTransform rect = new RectTransform();
                    rect.TakeOver(_transform);
                    _components[0] = rect;
                    _transform = rect;
                }
                return _transform;
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = this;
            Serializer.FillDefaults(component);
            _components.Add(component);
            EngineHost.ComponentAdded(component);
            return component;
        }

        internal void AttachClone(Component component)
        {
            component._gameObject = this;
            _components.Add(component);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c._destroyed);
        }

        public T[] GetComponents<T>()
        {
            return _components.Where(c => c is T && !c._destroyed).Cast<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            CollectInChildren(this, includeInactive, found);
            return found.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go._transform._children)
            {
                CollectInChildren(child.gameObject, includeInactive, found);
            }
        }

        /// <summary>
        /// Searches inactive objects too, while Unity's GetComponentInParent without
        /// includeInactive skips inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, while Unity's GameObject.Find also takes a path with
            // slashes through the hierarchy.
            return EngineHost.AllObjects.FirstOrDefault(go => go && go.activeInHierarchy && go.name == name);
        }
    }
}
