// Stand-in for UnityEngine.Component: the link from a component to its GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject => _gameObject;

        public Transform transform => _gameObject.transform;

        public override string name
        {
            get => _gameObject.name;
            set => _gameObject.name = value;
        }

        /// <summary>
        /// Read-only here, while Unity's Component.tag can also be set.
        /// </summary>
        public string tag => _gameObject.tag;

        public bool CompareTag(string tag)
        {
            return _gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public Component GetComponent(System.Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }
}
