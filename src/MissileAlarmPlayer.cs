/*
 * Loops the AudioSource's clip as a missile alarm and stops it on request. Start publishes the
 * instance in a static field.
 */
using UnityEngine;

public class MissileAlarmPlayer : MonoBehaviour
{



    AudioSource audioSource;
    public static MissileAlarmPlayer instanceMissileAlarm;



    public void Start()
    {
        // The last instance to run Start overwrites this field, and the field is unset until some
        // Start has run.
        instanceMissileAlarm = this;
        this.audioSource = GetComponent<AudioSource>();
    }

    public void playMissileAlarm()
    {
        this.audioSource.loop = true;
        this.audioSource.Play();
    }

    public void stopMissileAlarm()
    {
        this.audioSource.Stop();
    }
}
