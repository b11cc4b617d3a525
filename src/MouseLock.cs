using UnityEngine;

public class MouseLock : MonoBehaviour {

	/// <summary>
	/// Locks and hides the cursor each time the app regains focus.
	/// </summary>
	void OnApplicationFocus(bool status)
	{
		if (status) 
		{
         // hide and lock the cursor
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
		}
	}

}
