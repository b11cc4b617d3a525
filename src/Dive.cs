/*
 * Catch trigger on a child of a fielder. It is armed by a successful hit and disarmed at turn
 * start or when the gilli lands. While armed, the first gilli touch before landing, and before
 * this fielder has caught, makes the fielder dive, freezes the gilli and starts the parent
 * Fielder's catch coroutine.
 */
using UnityEngine;

public class Dive : BroadcasterAndReciever {
	private Animator _anim;
	private Fielder _fielder;
	private bool _isActive;
	protected override void Start ()
	{
		base.Start ();
		_fielder = transform.parent.GetComponent<Fielder> ();
		_anim = transform.parent.GetComponent<Animator> ();
		EventSys.OnTurnStart.AddListener ((bool a) =>{
			_isActive = false;
		});

		EventSys.OnGilliTouchOnGround.AddListener (() =>{
			_isActive = false;
		});

		EventSys.OnSuccessfullHit.AddListener (() =>{
			_isActive = true;
		});
	}
	void OnTriggerEnter (Collider col)
	{
		if (_isActive && col.tag == "gilli" && !Gilli.IsTouchGround && !_fielder.IsGilliCatched) {
			_fielder.state = Fielder.State.Idle;
			_fielder.isFielderCatch = true;
			GameManager.Instance.SetGilliCatched (true);
			_anim.SetBool ("dive", true);
			_anim.SetBool ("run", false);
			// The touching collider is a child of the gilli, so the Rigidbody is taken from its
			// parent; making it kinematic stops physics from moving it.
			Rigidbody _rb = col.transform.parent.gameObject.GetComponent<Rigidbody> ();
			_rb.isKinematic = true;
			StartCoroutine (_fielder.CatchGilli (col.transform.parent.gameObject));
			EventSys.OnGiliCatch.Invoke (col.transform.parent.gameObject);
		}
	}
}
