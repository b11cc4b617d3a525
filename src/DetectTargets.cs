/*
 * Reports a gilli striking a target, but only after a successful hit in the current throw. The
 * _isHit flag is armed by the hit event and cleared by a throw, a turn start or the first counted
 * contact, so one hit counts at most once. The static isHitOnTarget lets other code see whether
 * this turn hit a target, and it resets at turn start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DetectTargets : BroadcasterAndReciever{

	public int GoldenGillis;
	bool _isHit;
	public static bool isHitOnTarget;
	protected override void Start ()
	{
		base.Start ();
		EventSys.OnSuccessfullHit.AddListener (() => {
			_isHit = true;
		});
		EventSys.OnGilliThrow.AddListener(() =>{
			_isHit = false;
		});
		EventSys.OnTurnStart.AddListener ((bool a) =>{
			_isHit = false;
			isHitOnTarget = false;
		});
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "gilli" && _isHit) {
			_isHit = false;
			// Arcade and SingleWicket also update golden gillis and clear the bonus and hit count
			// before restarting, while Hit and Time only announce the hit and restart; any other
			// mode just disarms.
			if ((GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())) {
				isHitOnTarget = true;
				EventSys.OnUpdateGoldenGillis.Invoke ();
				EventSys.OnGilliHitTarget.Invoke ();
				GameManager.Instance.IsBonusActivate = false;
				GameManager.Instance.HitNumber = 0;
				GameManager.Instance.ResetGilliAndStartTurn ();
			} else if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Hit.ToString()) {
				isHitOnTarget = true;
				EventSys.OnGilliHitTarget.Invoke ();
				GameManager.Instance.ResetGilliAndStartTurn();
			} else if(GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Time.ToString()){
				isHitOnTarget = true;
				EventSys.OnGilliHitTarget.Invoke ();
				GameManager.Instance.ResetGilliAndStartTurn();
			}
		}
	}
}
