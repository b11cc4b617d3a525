using UnityEngine;

/// <summary>
/// Base of the scripts that talk through the EventManager: EventSys and AdSys read the current
/// instances, so a script whose own Start hides this one still reaches them.
/// </summary>
public class BroadcasterAndReciever : MonoBehaviour
{
    protected EventManager EventSys
    {
        get { return EventManager.Instance; }
    }

    protected TalvaZaMonetization AdSys
    {
        get { return TalvaZaMonetization.Instance; }
    }

    protected virtual void Start()
    {
        SubscribeToEvents();
    }

    protected virtual void SubscribeToEvents()
    {
    }
}
