// Stand-in for the game engine: plays a clip. Nothing is heard; each play is recorded in
// Engine.playedSounds for the host to read.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
            Engine.playedSounds.Add(this);
            Engine.Report("sound " + (clip == null ? "none" : clip.name) + " at volume " + volume);
        }
    }
}
