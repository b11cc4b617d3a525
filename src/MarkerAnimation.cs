using UnityEngine;
using DG.Tweening;

/// <summary>
/// No behaviour yet; Start is empty.
/// </summary>
public class MarkerAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		

	}
	

}
