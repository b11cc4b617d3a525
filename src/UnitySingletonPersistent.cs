using UnityEngine;

/// <summary>
/// The T kept across scene loads: found once, as UnitySingleton finds it.
/// </summary>
public static class UnitySingletonPersistent<T> where T : Object
{
    public static T Instance
    {
        get { return UnitySingleton<T>.Instance; }
    }
}
