using UnityEngine;

public class FXLaserExpAudio : MonoBehaviour
{
    [Tooltip("Clips for audio laser explosions")]
    public AudioClip[] audioLaserExplosion;
    [Tooltip("Disabling time for the explosions")]
    public float maxExpTime = 1.5f;

    // Use this for initialization
    void Awake()
    {
        this.GetComponent<AudioSource>().PlayOneShot(audioLaserExplosion[UnityEngine.Random.Range(0, audioLaserExplosion.Length)]);
        // Deactivates rather than destroys the object, maxExpTime seconds after it wakes.
        Invoke("sleepGameObject", maxExpTime);
    }

    void sleepGameObject()
    {
        this.transform.gameObject.SetActive(false);
    }
}
