using System.Collections;
using UnityEngine;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    ParticleSystem[] systems;
    void OnEnable()
    {
        // Get all systems instead setting it manually
        systems = GetComponentsInChildren<ParticleSystem>();
        // Stop and clear every system, children included, so each one restarts from empty each
        // time the object is enabled.
        foreach (var ps in systems)
        {
            ps.Stop(true);
            ps.Clear(true);
        }
        StartCoroutine("WaitFrame");
    }
    /// <summary>
    /// Playback is deferred to the next frame.
    /// </summary>
    IEnumerator WaitFrame()
    {
        yield return null; // Wait by one frame to avoid Unity error "Calling Play when another system is already simulating. Particle systems are using a shared ParticleSystemJobData which prevents multiple systems from running simultaneously"
        foreach (var ps in systems)
        {
            ps.Play(true);
        }
    }
}
