/*
 * Plays the attached AudioSource at random intervals: first after 5 to 10 seconds, then each play
 * schedules the next one 10 to 20 seconds later, with no end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SfxPlayer : MonoBehaviour
{
    AudioSource source;
    void Start()
    {
        source = GetComponent<AudioSource>();
        StartCoroutine(Playsound(UnityEngine.Random.Range(5f,10f)));
    }
    IEnumerator Playsound(float delay)
    {
        yield return new WaitForSeconds(delay);
        source.Play();
        StartCoroutine(Playsound(UnityEngine.Random.Range(10f, 20f)));
    }
}
