/*
 * When the gilli enters this trigger, waits 1.2 seconds and then narrows the secondary camera's
 * culling mask; CameraController restores all layers at the next turn start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CamraDodgingScript : MonoBehaviour
{
    public Camera SecendaryCamera;
    public Vector3 Offset;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="gilli")
        {
            StartCoroutine(HideHouse(1.2f));
          
        }
    }

    IEnumerator HideHouse(float delay) 
    {
        yield return new WaitForSeconds(delay);
        SecendaryCamera.cullingMask = 5;
    }
}
