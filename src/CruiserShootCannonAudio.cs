using UnityEngine;

public class CruiserShootCannonAudio : MonoBehaviour
{
    AudioSource audioSource;
    // Use this for initialization
    void Start()
    {
        audioSource = this.GetComponent<AudioSource>();
    }

    //Play the cannon shoot sounds
    public void playCannonShootAudio()
    {
        // PlayOneShot lets rapid shots overlap instead of restarting the assigned clip.
        audioSource.PlayOneShot(audioSource.clip);
    }
}
