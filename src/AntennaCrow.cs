/*
 * A crow waits at its starting spot until the object named "gilli" comes within 50 units, then
 * flies level toward Point2 at 8 units per second, turning to face its heading. The flight is
 * latched by _isAnimationStarted, so it continues even after the gilli moves away. Each turn start
 * clears the latch, and the crow flies back to its starting spot and then plays landing.
 */
using UnityEngine;
using UnityEngine.Events;

public class AntennaCrow : MonoBehaviour
{
    public Vector3 Point2;
    private Vector3 point1;
    GameObject Gilli;
    private Animator anim;
    bool _isAnimationStarted;

    private void Start()
    {
        // The spawn position is the home spot the crow returns to once the latch is cleared.
        point1 = transform.position;
        Gilli = GameObject.Find("gilli");
        anim = GetComponent<Animator>();
        anim.SetBool("trigeridle", true);
        UnitySingletonPersistent<EventManager>.Instance.OnTurnStart.AddListener((a) =>
        {
            _isAnimationStarted = false;
        });
    }
    private void Update()
    {
        if (Vector3.Distance(Gilli.transform.position, transform.position) < 50f || _isAnimationStarted)
        {
            _isAnimationStarted = true;
            anim.SetTrigger("takeoff");
            Vector3 lookDir = Point2 - transform.position;

            // Zeroing y keeps the turn to yaw only. The guard below skips LookRotation when the
            // crow is already over Point2.
            lookDir.y = 0;

            if (lookDir != Vector3.zero)
            {
                Quaternion rot = Quaternion.LookRotation(lookDir);
                transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 8);
            }
            // Only x and z move toward the target, so the crow keeps its current height.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(Point2.x, transform.position.y, Point2.z), 8f * Time.deltaTime);
        }
        else if (transform.position != point1)
        {
            anim.SetTrigger("takeoff");
            Vector3 lookDir = point1 - transform.position;

            lookDir.y = 0;

            Quaternion rot = Quaternion.LookRotation(lookDir);
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 8);
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(point1.x, transform.position.y, point1.z), 8f * Time.deltaTime);
        }
        else
        {
            // Landing is triggered every frame while the crow sits at home.
            anim.SetTrigger("landing");
        }
    }
}
