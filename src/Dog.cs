/*
 * Walks a dog back and forth between two points without end. Each cycle swaps the target point,
 * then runs for 15 seconds while steering toward it at 10 units per second. It then idles for 6
 * seconds and begins the next cycle by starting a new coroutine.
 */
using UnityEngine;
using System.Collections;

public class Dog : MonoBehaviour {
	public Transform point1, Point2, _currentPint;
	Animator anim;
	Rigidbody _rigidBody;
	bool _isStartAnim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		// Starting at point1 means the first cycle switches the target to Point2.
		_currentPint = point1;
		_rigidBody = GetComponent<Rigidbody> ();
		anim.SetTrigger ("runDog");
		StartCoroutine (MoveToPosition (0f));
	}
	
	void FixedUpdate () {
		if(_isStartAnim){
			var dir = _currentPint.position - transform.position;
			dir.y = 0; //also you don't want rotation forward/backward
			var newRot = Quaternion.LookRotation(dir);
			transform.rotation = Quaternion.Slerp(transform.rotation, newRot, Time.deltaTime * 10);
			// The dog moves along its own forward direction rather than straight at the point, so
			// it turns gradually, and it does not stop on arrival, only when the 15 seconds end.
			_rigidBody.MovePosition(transform.position + transform.forward * 10 * Time.deltaTime);
		}
	}

	IEnumerator MoveToPosition (float delay)
	{
		anim.SetTrigger ("runDog");
		if (_currentPint == point1) {
			_currentPint = Point2;
		} else if (_currentPint == Point2) {
			_currentPint = point1;
		}
		_isStartAnim = true;
		yield return new WaitForSeconds (15);
		_isStartAnim = false;
		anim.SetTrigger ("idleDog");
		yield return new WaitForSeconds (6);
		StartCoroutine (MoveToPosition (10));
	}
}
