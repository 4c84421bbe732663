// Stand-in for the Unity engine's sound and sprites (AudioSource, AudioClip, SpriteRenderer,
// Sprite): nothing is heard or drawn; a clip or sprite is a placeholder with a name.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Writes to the log which clip plays on which object.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Debug.Log("Playing " + (clip == null ? "no clip" : clip.name) + " on " + gameObject.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Sprite : Object
    {
    }
}
