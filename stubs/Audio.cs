// Stand-in for Unity's audio mixer (UnityEngine.Audio): nothing is heard; the mixer keeps which
// snapshot it was last sent to.
namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        /// <summary>The snapshot that the mixer goes to.</summary>
        public static AudioMixerSnapshot current;

        public AudioMixerSnapshot(string name) => this.name = name;

        public void TransitionTo(float timeToReach) => current = this;
    }
}
