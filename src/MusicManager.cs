using UnityEngine;
using UnityEngine.Audio;

public class MusicManager : MonoBehaviour
{
    /// <summary>
    /// BPM if the song, this is necesary to play the song correctly
    /// </summary>
    public float bpm = 128;
    /// <summary>
    /// Music snapshoot to play first song
    /// </summary>
    [Tooltip("Music snapshoot to play first song")]
    public AudioMixerSnapshot musicSnapshoot1;
    /// <summary>
    /// Music snapshoot to play second song
    /// </summary>
    [Tooltip("Music snapshoot to play second song")]
    public AudioMixerSnapshot musicSnapshoot2;
    /// <summary>
    /// Music snapshoot to silence
    /// </summary>
    [Tooltip("Music snapshoot to silence")]
    public AudioMixerSnapshot silence;
    /// <summary>
    /// Level music array
    /// </summary>
    [Tooltip("Level music array")]
    public AudioClip[] levelMusic;
    /// <summary>
    /// Audio Source to play the first song
    /// </summary>
    [Tooltip("Audio Source to play the first song")]
    public AudioSource musicSource1;
    /// <summary>
    /// Audio source to play the second song
    /// </summary>
    [Tooltip("Audio source to play the second song")]
    public AudioSource musicSource2;

    private float m_transitionChange;
    private float m_quarterNote;
    int actualMusicMaster;

    void Start()
    {
        // Seconds per beat. At 128 bpm a beat is 0.46875 s, so a crossfade of five beats lasts
        // about 2.34 s.
        m_quarterNote = 60 / bpm;
        m_transitionChange = m_quarterNote * 5;
        actualMusicMaster = 0;

        // levelMusic needs at least two clips.
        musicSource1.clip = levelMusic[0];
        musicSource2.clip = levelMusic[1];

        // Starts silent at once. Music is heard only after the first changeMusicSource.
        silence.TransitionTo(0);
    }


    public void setMusicAudio1(int nSong)
    {
        // Out-of-range song numbers leave the current clip unchanged.
        if(nSong < levelMusic.Length)
        {
            musicSource1.clip = levelMusic[nSong];
        }
    }

    public void setMusicAudio2(int nSong)
    {
        if (nSong < levelMusic.Length)
        {
            musicSource2.clip = levelMusic[nSong];
        }
    }

    public void changeMusicSource()
    {
        // Alternates sources: the first call (master 0) goes to source 1, then 2, 1 and so on.
        // Play restarts the incoming clip while the mixer moves to that source's snapshot.
        if(actualMusicMaster == 1)
        {
            musicSnapshoot2.TransitionTo(m_transitionChange);
            actualMusicMaster = 2;
            this.musicSource2.Play();
        }
        else
        {
            musicSnapshoot1.TransitionTo(m_transitionChange);
            actualMusicMaster = 1;
            this.musicSource1.Play();
        }
    }

    public void musicSilence()
    {
        silence.TransitionTo(m_transitionChange);
    }
}
