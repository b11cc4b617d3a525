/*
 * Declares serializable UnityEvent types, one of them passing a string, so Unity can store them
 * and show them in the Inspector.
 */
using UnityEngine.Events;

namespace Events
{
}

/// <summary>
/// Each listener receives the string given to Invoke.
/// </summary>
[System.Serializable]
public class GetUserCustomDataRecievingSuccesEvent : UnityEvent<string> { }

[System.Serializable]
public class LeaderboardIsReadyEvent : UnityEvent { }

[System.Serializable]
public class SaveUserCustomDatacallEvent : UnityEvent { }

[System.Serializable]
public class GetUserCustomDatacallEvent : UnityEvent { }

[System.Serializable]
public class UpdateUserStatEvent : UnityEvent { }
