/*
 * Refreshes a leaderboard panel each time it is enabled. It resets the first five rows under
 * Parent by showing each row's cup image and hiding its first child, then moves Parent to a fixed
 * vertical offset. It then searches every row for the player's display name and, on a match,
 * copies that row's position, name and score into PositionTab.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopScorer : MonoBehaviour {

    #region Unity API
    public Transform Parent;
    public GameObject PositionTab;
    public Text Position, name, Score;
    public Sprite[] Cups;
    /// <summary>
    /// Set only when a matching row is found, and cleared right after use so the next OnEnable
    /// starts from false.
    /// </summary>
    bool _isRecordFound;

    void OnEnable()
    {
        // Parent must have at least five rows, each with at least four children, or GetChild
        // throws.
        Parent.GetChild(0).transform.GetChild(3).gameObject.SetActive(true);
        Parent.GetChild(1).transform.GetChild(3).gameObject.SetActive(true);
        Parent.GetChild(2).transform.GetChild(3).gameObject.SetActive(true);
        Parent.GetChild(3).transform.GetChild(3).gameObject.SetActive(true);
        Parent.GetChild(4).transform.GetChild(3).gameObject.SetActive(true);

        // Row i gets Cups[i], so Cups needs at least five sprites.
        Parent.GetChild(0).transform.GetChild(3).GetComponent<Image>().sprite = Cups[0];
        Parent.GetChild(1).transform.GetChild(3).GetComponent<Image>().sprite = Cups[1];
        Parent.GetChild(2).transform.GetChild(3).GetComponent<Image>().sprite = Cups[2];
        Parent.GetChild(3).transform.GetChild(3).GetComponent<Image>().sprite = Cups[3];
        Parent.GetChild(4).transform.GetChild(3).GetComponent<Image>().sprite = Cups[4];

        Parent.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        Parent.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        Parent.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
        Parent.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
        Parent.GetChild(4).transform.GetChild(0).gameObject.SetActive(false);

        Parent.GetComponent<RectTransform>().localPosition = new Vector3(Parent.GetComponent<RectTransform>().localPosition.x, -4237.5f , Parent.GetComponent<RectTransform>().localPosition.z);

        // Scans all rows, not just the first five, and each row needs Text components on children
        // 0 to 2. The first match wins.
        foreach (Transform child in Parent.transform)
        {
            if (child.transform.GetChild(1).GetComponent<Text>().text == OnlineServicesManager.Instance.DisplayName)
            {
                Position.text = child.transform.GetChild(0).GetComponent<Text>().text;
                name.text = child.transform.GetChild(1).GetComponent<Text>().text;
                Score.text = child.transform.GetChild(2).GetComponent<Text>().text;
                _isRecordFound = true;
                break;
            }
        }
        if (_isRecordFound)
        {
            _isRecordFound = false;
            PositionTab.SetActive(true);
        }
        else
        {
            PositionTab.SetActive(false);
        }
        
    }
    #endregion
}
