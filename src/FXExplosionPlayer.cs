/*
 * Plays random small or huge explosion clips through one AudioSource and caps how many of each may
 * start within half a second. Each play raises a counter and schedules its decrement 0.5 s later.
 * This honors at most 10 small and 3 huge calls in any half-second window; extra calls are dropped
 * silently.
 */
using UnityEngine;

public class FXExplosionPlayer : MonoBehaviour
{
    [Tooltip("Explosion audio files reference - small explosions")]
    public AudioClip[] smallExplosions;

    [Tooltip("Explosion audio files reference - huge explosions")]
    public AudioClip[] hugeExplosions;

    AudioSource audioSource;
    int nSmallExplosions;
    int nHugeExplosions;
    int maxAmountOfExplosions = 10;
    int maxAmountOfHugeExplosions = 3;
    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }


    public void playSmallExplosion()
    {
        // For example, eleven calls in the same frame play ten clips and drop the eleventh. New
        // calls are accepted again once the first decrement runs 0.5 s later.
        if(nSmallExplosions < maxAmountOfExplosions)
        {   
            nSmallExplosions += 1;
            this.audioSource.PlayOneShot(smallExplosions[UnityEngine.Random.Range(0, smallExplosions.Length)]);
            // The counter is released after 0.5 s whatever the clip's length, so the cap limits
            // starts, not clips still sounding.
            Invoke("finishSmallExplosion", 0.5f);
        }
    }
    public void playHugeExplosions()
    {
        if (nHugeExplosions < maxAmountOfHugeExplosions)
        {
            nHugeExplosions += 1;
            this.audioSource.PlayOneShot(hugeExplosions[UnityEngine.Random.Range(0, hugeExplosions.Length)]);
            Invoke("finishHugeExplosion", 0.5f);
        }
    }

    void finishSmallExplosion()
    {
        nSmallExplosions -= 1;
    }

    void finishHugeExplosion()
    {
        nHugeExplosions -= 1;
    }
}
