// Stand-in for Unity's sound, effects, text, rendering state, input, saved prefs and application
// (UnityEngine). State only: nothing is heard or drawn, but each part keeps what it was asked to do.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        readonly List<AudioClip> heard = new List<AudioClip>();

        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        /// <summary>
        /// Stays true from Play until Stop, even for a clip that does not loop; in Unity it turns
        /// false once such a clip has ended.
        /// </summary>
        public bool isPlaying { get; private set; }

        /// <summary>Every clip that it was asked to play, in order.</summary>
        public IReadOnlyList<AudioClip> played => heard;

        public void Play()
        {
            isPlaying = true;
            heard.Add(clip);
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip oneShot) => heard.Add(oneShot);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true) => SetPlaying(withChildren, true);

        public void Stop(bool withChildren = true) => SetPlaying(withChildren, false);

        /// <summary>No particles are simulated, so there are none to clear.</summary>
        public void Clear(bool withChildren = true) { }

        void SetPlaying(bool withChildren, bool playing)
        {
            foreach (ParticleSystem system in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                system.isPlaying = playing;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class Camera : Behaviour { }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        /// <summary>
        /// A name never set reads as false with no message, where Unity also logs that the
        /// parameter does not exist.
        /// </summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android }

    public static class Application
    {
        internal static RuntimePlatform machinePlatform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        /// <summary>The machine's own, unless the host plays another.</summary>
        public static RuntimePlatform platform { get; set; } = machinePlatform;

        public static void Quit() => Host.quitRequested = true;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
