/*
 * Fades in four tutorial images one after another, 0.4 seconds each, and each fade starts only
 * when the previous one has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DoTweeenTurotialEffect : MonoBehaviour
{
	public GameObject P1, P2, P3, P4;

	void Start ()
	{
	}

	public void ShowTurorial ()
	{
		// Alpha is set to zero first, so every call replays the sequence from fully transparent.
		P1.GetComponent<Image> ().color = new Color (255, 255, 255, 0);
		P2.GetComponent<Image> ().color = new Color (255, 255, 255, 0);
		P3.GetComponent<Image> ().color = new Color (255, 255, 255, 0);
		P4.GetComponent<Image> ().color = new Color (255, 255, 255, 0);

			P1.GetComponent<Image> ().DOFade(1,0.4f).SetEase(Ease.Linear).OnComplete(() =>{
				P2.GetComponent<Image> ().DOFade(1,0.4f).SetEase(Ease.Linear).OnComplete(() =>{
					P3.GetComponent<Image> ().DOFade(1,0.4f).SetEase(Ease.Linear).OnComplete(() =>{
						P4.GetComponent<Image> ().DOFade(1,0.4f).SetEase(Ease.Linear).OnComplete(() =>{
						});
					});
				});
			});

	}

}
