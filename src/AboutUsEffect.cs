/*
 * Plays the about-window intro: the logo grows from 0.7 to full scale with an overshoot, then the
 * Twitter button hops into place, and only after it lands does the YouTube button hop.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AboutUsEffect : MonoBehaviour
{
	public GameObject ImgTalvazaLogo;
	public GameObject Btnfb, BtnYoutube, BtnTwitter;

	void Start ()
	{
	}

	public void ShowAboutusWindow ()
	{
		// Both buttons are moved back to the left on every call, so the hops start from the same
		// place each time the window opens.
		BtnYoutube.transform.localPosition = new Vector3 (-91, -155f, 0);
		BtnTwitter.transform.localPosition = new Vector3 (-93, -155, 0);

		ImgTalvazaLogo.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		ImgTalvazaLogo.transform.DOScale (1, 0.3f).SetEase (Ease.OutBack).OnComplete (() => {
			BtnTwitter.transform.DOLocalJump (new Vector3 (96f, -156f, 0), 15f, 1, 0.4f, true).SetEase (Ease.Linear).OnComplete (() => {
				BtnYoutube.transform.DOLocalJump (new Vector3 (2f, -155f, 0), 15f, 1, 0.4f, true).SetEase (Ease.Linear);
			});
		});
	}
}
