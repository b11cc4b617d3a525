/*
 * Showing the store fades a dark backdrop to 0.9 alpha, then drops the image from y 658 to 18.6
 * with a bounce. Hiding runs the same steps in reverse and deactivates the panel once the fade
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StoreImageEffects : MonoBehaviour
{
	public GameObject StorePanel;
	public GameObject StoreImage;

	void Start ()
	{
	}

	public void ShowStorepanel ()
	{
		// Both the image and the backdrop are reset before activation, so every opening starts
		// from the raised, transparent state.
		StoreImage.transform.localPosition = new Vector3 (0, 658f, 0);
		StorePanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0);
		StorePanel.SetActive (true);
		StorePanel.GetComponent<Image> ().DOFade (0.9f, 0.5f).SetEase (Ease.Linear).OnComplete (() => {
			StoreImage.transform.DOLocalMoveY (18.6f, 0.5f).SetEase (Ease.OutBounce);
		});
	}

	public void HideStorepanel ()
	{
		StoreImage.transform.DOLocalMoveY (658, 0.5f).SetEase (Ease.OutBounce).OnComplete (() => {
			StorePanel.GetComponent<Image> ().DOFade (0, 0.5f).SetEase (Ease.Linear).OnComplete (() => {
				StorePanel.SetActive (false);
			});
		});
	}
}
