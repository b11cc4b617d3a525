using UnityEngine;

public static class GameObjectExtensions
{
    /// <summary>
    /// True while the object is active in the hierarchy.
    /// </summary>
    public static bool IsActive(this GameObject gameObject)
    {
        return gameObject.activeInHierarchy;
    }
}
