// Stand-in for the game engine: plays one state at a time. Play starts a state's clip from the
// beginning, unless that state is already playing, which goes on; the clip's events call their
// methods on the object as its time passes. The first clip added is the default state, entered
// by itself once the object is active.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public AnimatorUpdateMode updateMode;
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        string defaultState;
        float stateTime;
        int plays;

        public string currentState { get; private set; }

        public void AddClip(AnimationClip clip)
        {
            clips[clip.name] = clip;
            defaultState = defaultState ?? clip.name;
        }

        public void Play(string stateName)
        {
            if (stateName == currentState)
            {
                return;
            }
            currentState = stateName;
            stateTime = 0;
            plays++;
        }

        internal override Component CloneFor(GameObject owner)
        {
            Animator copy = (Animator)base.CloneFor(owner);
            copy.clips = new Dictionary<string, AnimationClip>(clips);
            return copy;
        }

        internal void Advance()
        {
            if (currentState == null && defaultState != null)
            {
                Play(defaultState);
            }
            AnimationClip clip;
            if (currentState == null || !clips.TryGetValue(currentState, out clip))
            {
                return;
            }
            float from = stateTime;
            if (!clip.isLooping && from >= clip.length)
            {
                return;
            }
            float to = from + (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
            int play = plays;
            if (to < clip.length)
            {
                stateTime = to;
                Fire(clip, from, to, false, play);
            }
            else if (!clip.isLooping)
            {
                stateTime = clip.length;
                Fire(clip, from, clip.length, true, play);
            }
            else
            {
                stateTime = to - clip.length;
                if (Fire(clip, from, clip.length, true, play))
                {
                    Fire(clip, 0, stateTime, false, play);
                }
            }
        }

        // Fires the events from 'from' up to 'to'; false once an event has played another state.
        bool Fire(AnimationClip clip, float from, float to, bool toIncluded, int play)
        {
            foreach (AnimationEvent e in clip.events)
            {
                if (e.time >= from && (e.time < to || (toIncluded && e.time <= to)))
                {
                    if (!isActiveAndEnabled || plays != play)
                    {
                        return false;
                    }
                    gameObject.SendMessage(e.functionName, e.parameter);
                }
            }
            return plays == play;
        }
    }
}
