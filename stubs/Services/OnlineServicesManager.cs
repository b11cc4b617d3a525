// Stand-in for OnlineServicesManager, the kept object of the game's cloud (PlayFab) wrapper: the signed-in
// player's display name and the custom-data save, answered by OnlineServices on a later frame.
using UnityEngine;

public class OnlineServicesManager : MonoBehaviour
{
    public static OnlineServicesManager Instance;

    static OnlineServicesManager()
    {
        EngineHost.OnReset += () => Instance = null;
    }

    /// <summary>The signed-in account's display name, as the leaderboard lists it; null when not signed in.</summary>
    public string DisplayName
    {
        get { return OnlineServices.DisplayName; }
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void SaveUserCustomData(string key, string json)
    {
        OnlineServices.SaveUserCustomData(key, json);
    }
}
