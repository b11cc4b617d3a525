/// <summary>
/// A BroadcasterAndReciever with a static Instance: the scene's own copy.
/// </summary>
public class BroadcasterAndRecieverSingleton<T> : BroadcasterAndReciever where T : BroadcasterAndReciever
{
    public static T Instance
    {
        get { return UnitySingleton<T>.Instance; }
    }
}
