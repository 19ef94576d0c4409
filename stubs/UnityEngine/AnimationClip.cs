// Stand-in for the game engine: a clip that the host gives an Animator, with its length, whether
// it loops, and its events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
        public bool isLooping;
        public readonly List<AnimationEvent> events;

        public AnimationClip(string name, float length, bool isLooping, params AnimationEvent[] events)
        {
            this.name = name;
            this.length = length;
            this.isLooping = isLooping;
            this.events = new List<AnimationEvent>(events);
            this.events.Sort((a, b) => a.time.CompareTo(b.time));
        }
    }
}
