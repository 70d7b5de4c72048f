// Stand-in for UnityEngine's AudioSource and AudioClip (plain .NET; plays no sound, keeps its state).
namespace UnityEngine
{
    public partial class AudioClip : Object
    {
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        private bool playing;
        private bool paused;

        public bool isPlaying
        {
            get { return playing && !paused; }
        }

        public void Play()
        {
            // Clips are blank and have no length: only a looping clip keeps playing.
            playing = clip != null && loop;
            paused = false;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        public void Pause()
        {
            paused = true;
        }

        public void UnPause()
        {
            paused = false;
        }
    }
}
