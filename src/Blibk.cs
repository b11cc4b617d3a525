using UnityEngine;

public class Blibk : MonoBehaviour
{
    Renderer _rend;

    bool activate;

    public Color lerpedColor = Color.white;
    // Start is called before the first frame update
    void Start()
    {
        _rend = GetComponent<Renderer>();
        // Blinking starts one second after Start.
        Invoke("ActivBlink", 1f);
    }
    void ActivBlink()
    {
        activate = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (activate)
        {
            // PingPong(Time.time, 0.5) runs 0 to 0.5 and back each second, so the colour only gets
            // halfway to grey.
            lerpedColor = Color.Lerp(Color.white, Color.grey, Mathf.PingPong(Time.time, 0.5f));

            _rend.material.color = lerpedColor;

        }
    }
}
