/*
 * Drives the stick as it chases the gilli in flight. Each frame the stick turns and moves toward
 * the gilli on the ground plane, and the camera follows at a fixed offset. Meanwhile the stick
 * spins without end and adds one point per spin. Touching the gilli and pressing skip end the
 * chase the same way: stop the spin, pan the camera to a fixed spot, hide this object and signal
 * the turn start with false.
 */
using UnityEngine;
using DG.Tweening;

public class DandaAnimation : MonoBehaviour
{
	public AudioClip ScoreUpSound;
	AudioSource _audioSource;
	public Transform Particle;
	public GameObject buttonSkipAnim;
	public GameObject Gilli, MainCam, Danda;
	Vector3 _distance;

	void Start ()
	{
		_audioSource = GetComponent<AudioSource> ();
		// The offset is captured once here, and Update adds it back every frame so the camera
		// keeps the same position relative to the stick.
		_distance = MainCam.transform.position - transform.position;

		MainCam.transform.Find ("MainCamera").GetComponent<AudioListener> ().enabled = true;
		MoveDanda ();
		buttonSkipAnim.SetActive (true);
		// After a 3 second delay, the skip button shrinks to 0.8 scale.
		buttonSkipAnim.transform.DOScale (0.8f, 0.2f).SetEase (Ease.InElastic).SetDelay (3);
	}

	public void SetDandaRotation ()
	{
		var dir = Gilli.transform.position - transform.position;
		dir.y = 0; //also you don't want rotation forward/backward
		var newRot = Quaternion.LookRotation (dir);
		// The Slerp factor of deltaTime times 10 eases the turn, and MoveTowards caps movement at
		// 5 units per second while keeping the stick's own height.
		transform.rotation = Quaternion.Slerp (transform.rotation, newRot, Time.deltaTime * 10);
		transform.position = Vector3.MoveTowards (gameObject.transform.position, new Vector3 (Gilli.transform.position.x, gameObject.transform.position.y, Gilli.transform.position.z), 5 * Time.deltaTime);
		Particle.position = transform.position;
	}

	void MoveDanda ()
	{
		// An endless incremental loop makes each 0.2 second step carry on from where the last one
		// ended. Every finished step raises the score by one, refreshes the score text and plays
		// the score sound.
		Danda.transform.DOLocalRotate (new Vector3 (270, Danda.transform.localEulerAngles.y, Danda.transform.localEulerAngles.z), 0.2f).SetLoops (-1, LoopType.Incremental).OnStepComplete (() => {
			GameManager.Instance.Score++;
			GameManager.Instance.ScoreText.text = GameManager.Instance.Score.ToString ();
			GameManager.Instance.ScoreUp.transform.DOScale (1.1f, 0f);
			GameManager.Instance.ScoreUp.transform.DOScale (1.1f, 0.1f);
			_audioSource.PlayOneShot (ScoreUpSound);
		});
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "gilli") {
			// Killing the tweens on Danda.transform stops the endless spin, and with it the score
			// counting.
			DOTween.Kill (Danda.transform);
			MainCam.transform.DOMove (new Vector3 (-10.1f, -9.6f, 145.1f), 1f);
			gameObject.SetActive (false);
			buttonSkipAnim.SetActive (false);
			EventManager.Instance.OnTurnStart.Invoke (false);
		}
	}

	void Update ()
	{
		MainCam.transform.position = transform.position + _distance;
		SetDandaRotation ();
	}

	public void SkipAnimation ()
	{
		DOTween.Kill (Danda.transform);
		MainCam.transform.DOMove (new Vector3 (-10.1f, -9.6f, 145.1f), 1f);
		gameObject.SetActive (false);
		EventManager.Instance.OnTurnStart.Invoke (false);
		buttonSkipAnim.SetActive (false);
	}
}
