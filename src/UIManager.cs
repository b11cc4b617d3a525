using UnityEngine;

/// <summary>
/// Holds the play scene's distance image that GameManager shows during a turn.
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject Img_Distance;
}
