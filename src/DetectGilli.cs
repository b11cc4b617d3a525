using UnityEngine;
using DG.Tweening;

public class DetectGilli : BroadcasterAndReciever {

	public int GoldenGilis;

	/// <summary>
	/// Tag comparison is case-sensitive, so only "Gilli" counts. Listeners receive this object's
	/// GoldenGilis value.
	/// </summary>
	void OnTriggerEnter(Collider col){

		if (col.tag == "Gilli") {
			EventSys.OnGoldenGilliHit.Invoke (GoldenGilis);
		}

	}
}
