/// <summary>
/// A BroadcasterAndReciever with a static Instance that is kept across scene loads; as in
/// GameDataManager, only the first instance survives.
/// </summary>
public class BroadcasterAndRecieverSingletonPersistent<T> : BroadcasterAndReciever where T : BroadcasterAndReciever
{
    public static T Instance;

    protected virtual void Awake()
    {
        if (Instance == null)
        {
            Instance = this as T;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
}
