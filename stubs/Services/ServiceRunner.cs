// Stand-in for the services' answers arriving from outside: a kept hidden "[Services]" object that runs each
// queued answer on a later frame than the call, in the order asked, with the kept EventManager.
using System;
using System.Collections.Generic;
using UnityEngine;

internal sealed class ServiceRunner : MonoBehaviour
{
    private static readonly List<KeyValuePair<int, Action<EventManager>>> _queue =
        new List<KeyValuePair<int, Action<EventManager>>>();

    private static ServiceRunner _runner;

    static ServiceRunner()
    {
        EngineHost.OnReset += () =>
        {
            _queue.Clear();
            _runner = null;
        };
    }

    /// <summary>Queues an answer for a later frame; it is dropped when there is no EventManager by then.</summary>
    internal static void Later(Action<EventManager> answer)
    {
        if (_runner == null)
        {
            GameObject go = new GameObject("[Services]");
            DontDestroyOnLoad(go);
            _runner = go.AddComponent<ServiceRunner>();
        }
        _queue.Add(new KeyValuePair<int, Action<EventManager>>(Time.frameCount, answer));
    }

    private void Update()
    {
        List<KeyValuePair<int, Action<EventManager>>> due = _queue.FindAll(q => q.Key < Time.frameCount);
        _queue.RemoveAll(q => q.Key < Time.frameCount);
        foreach (KeyValuePair<int, Action<EventManager>> item in due)
        {
            EventManager events = EventManager.Instance;
            if (events == null)
            {
                continue;
            }
            try
            {
                item.Value(events);
            }
            catch (Exception e)
            {
                Debug.LogError("Service answer failed: " + e);
            }
        }
    }
}
