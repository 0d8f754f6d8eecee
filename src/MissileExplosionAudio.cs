/*
 * Picks one random explosion clip when the object starts and plays it through its AudioSource.
 */
using UnityEngine;

public class MissileExplosionAudio : MonoBehaviour
{
    public AudioClip[] missileExplosionsAudio;
    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes the upper bound.
        this.GetComponent<AudioSource>().clip = missileExplosionsAudio[Random.Range(0, missileExplosionsAudio.Length)];
        this.GetComponent<AudioSource>().Play();
    }
}
