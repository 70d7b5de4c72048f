// Stand-in for UnityEngine's ParticleSystem (plain .NET, keeps the play state, emits nothing).
using System;

namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
        private bool playing = true;

        public void Play()
        {
            playing = true;
        }

        public void Pause(bool withChildren)
        {
            playing = false;
            if (withChildren)
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>(true))
                {
                    child.playing = false;
                }
            }
        }
    }
}
