using UnityEngine;
using DG.Tweening;

public class DetectGilli : BroadcasterAndReciever {

	public int GoldenGilis;

	/// <summary>
	/// Only the gilli counts. Listeners receive this object's GoldenGilis value.
	/// </summary>
	void OnTriggerEnter(Collider col){

		if (col.tag == "gilli") {
			EventSys.OnGoldenGilliHit.Invoke (GoldenGilis);
		}

	}
}
