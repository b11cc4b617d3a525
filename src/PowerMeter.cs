/*
 * Shows the power slider's value as a percentage label while a shot charges. A tap activates the
 * meter and starts a loop that copies slider.value into the text every frame, and the next turn
 * start hides the meter and stops the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Events;

public class PowerMeter : BroadcasterAndReciever
{
    public Text Meter;
    public Slider slider;
    protected override void Start()
    {
        base.Start();
        EventSys.OnTap.AddListener(() =>
        {
            gameObject.SetActive(true);
            StartCoroutine(ShowPowerMeter());
        });
        EventSys.OnTurnStart.AddListener((a) =>
        {
            gameObject.SetActive(false);
            StopAllCoroutines();
        });
    }

    IEnumerator ShowPowerMeter()
    {
        while (true)
        {
            Meter.text = slider.value + "%";
            yield return null;

        }
    }
}
