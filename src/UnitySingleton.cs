using UnityEngine;

/// <summary>
/// The scene's T, found once and found again after a scene load destroys it.
/// </summary>
public static class UnitySingleton<T> where T : Object
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Object.FindObjectOfType<T>();
            }
            return _instance;
        }
    }
}
