// Stand-in for UnityEngine.Animator and RuntimeAnimatorController: no animation is played; the
// parameters the scripts set are kept (triggers stay set until reset) and Rebind clears them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, int> _integers = new Dictionary<string, int>();

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        // As in Unity, GetBool also reads a trigger.
        public bool GetBool(string name)
        {
            return _bools.TryGetValue(name, out bool value) && value;
        }

        public void SetTrigger(string name)
        {
            _bools[name] = true;
        }

        public void ResetTrigger(string name)
        {
            _bools[name] = false;
        }

        public void SetInteger(string name, int value)
        {
            _integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return _integers.TryGetValue(name, out int value) ? value : 0;
        }

        public void Rebind()
        {
            _bools.Clear();
            _integers.Clear();
        }
    }
}
