using UnityEngine;
using UnityEngine.UI;

public class EcsapeForGameover : MonoBehaviour {
	public GameObject leaderbord,QuitPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape closes the leaderboard first if it is open, and otherwise opens the quit panel.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (leaderbord.IsActive()) {
				leaderbord.SetActive (false);
			} else {
				QuitPanel.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Returns to the main menu scene by name.
	/// </summary>
	public void Quit ()
	{
		Singleton.Instance.LoadLevel (Singleton.Scenes.MainMenu.ToString ());
	}
}
