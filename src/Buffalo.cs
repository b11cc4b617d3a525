using UnityEngine;

public class Buffalo : MonoBehaviour
{
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        Invoke("Idle", Random.Range(0, 2));
    }

    void Idle()
    {
        // Integer Range excludes the max, so idle is 1 or 2, repeating every 2–4 s.
        anim.SetInteger("idle", Random.Range(1, 3));
        Invoke("Idle", Random.Range(2, 5));
    }
}
