/*
 * Plays one clip from an inspector-set list by index through the AudioSource on the same object;
 * an index past the end only logs a warning.
 */
using UnityEngine;

public class AditionalAudioController : MonoBehaviour
{
    [Tooltip("List of additional audio clips that can be played during the game")]
    public AudioClip[] additionalAudio;

    AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void playAdditionalAudio(int audioIndex)
    {
        if (audioIndex < additionalAudio.Length)
        {
            // PlayOneShot lets clips overlap instead of cutting off a clip that is already
            // playing.
            audioSource.PlayOneShot(additionalAudio[audioIndex]);
        }
        else
        {
            Debug.LogWarning("WARNING: AdditionalAudioController - audioIndex out of bounds");
        }
    }
}
