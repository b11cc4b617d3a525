/*
 * Turns each Escape key press into one backward step through the menus: the first of store, alert
 * and confirmation that reports active is hidden; otherwise the back button of the first active
 * screen among environment, danda and player selection has its onClick listeners run. The quit
 * panel is shown only when none of these is active.
 */
using UnityEngine;

public class EscapeHandler : MonoBehaviour
{
    public GameObject Environment;
    public UnityEngine.UI.Button EnvionmentBack;

    public GameObject DandaSelection;
    public UnityEngine.UI.Button DandaSelectionBack;

    public GameObject PlayerSelection;
    public UnityEngine.UI.Button PlayerSelectionBack;

    public GameObject confirmation;
    public GameObject Alert;
    public GameObject Store;
    public GameObject QuitPanel;
    void Start()
    {
        // Stops the device screen from dimming or locking while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }


    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Store.IsActive())
            {
                Store.SetActive(false);
            }
            else if (Alert.IsActive())
            {
                Alert.SetActive(false);
            }
            else if (confirmation.IsActive())
            {
                confirmation.SetActive(false);
            }
            else if (Environment.IsActive())
            {

                EnvionmentBack.onClick.Invoke();
            }
            else if (DandaSelection.IsActive())
            {
                DandaSelectionBack.onClick.Invoke();
            }
            else if (PlayerSelection.IsActive())
            {
                PlayerSelectionBack.onClick.Invoke();
            }
            else
            {
                QuitPanel.SetActive(true);
            }

        }
    }
}
