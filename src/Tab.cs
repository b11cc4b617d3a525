/*
 * Holds a set of page objects and the index of the shown one.
 */
using UnityEngine;

public class Tab : MonoBehaviour
{
    public GameObject[] pages;
    [HideInInspector]
    public int currentPage=0;
}
