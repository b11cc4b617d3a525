/*
 * When the gilli hits the boundary, its rotation is reset and a strong downward force drops it.
 */
using UnityEngine;

public class StadiumBoundary : MonoBehaviour
{

    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag=="gilli")
        {
            col.transform.localEulerAngles=Vector3.zero;
            col.gameObject.GetComponent<Rigidbody>().AddForce(0,-2500,0);
        }
    }

    
}
