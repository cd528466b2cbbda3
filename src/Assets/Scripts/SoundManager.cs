/*
 * Publishes itself as a static instance holding audio sources for playback.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource fuzja, high, tile, winner, nowyObrazek;

    void Awake()
    {
        instance = this;
    }
}
