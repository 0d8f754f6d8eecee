/*
 * Plays a communication clip by index through the object's AudioSource, found in Start. An index
 * at or past the array length is ignored without a warning.
 */
using UnityEngine;

public class communicationAudioController : MonoBehaviour
{
    /// <summary>
    /// Communication audio clips
    /// </summary>
    [Tooltip("Communication audio clips")]
    public AudioClip[] communicationClips;

    AudioSource communicationAudioSource;

    private void Start()
    {
        communicationAudioSource = GetComponent<AudioSource>();
    }

    public void playCommunication(int index)
    {
        if(index < communicationClips.Length)
            communicationAudioSource.PlayOneShot(communicationClips[index]);
    }
}
