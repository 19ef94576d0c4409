// Stand-in for the game engine: a running coroutine. It resumes on a later frame once the time
// it waits for has passed.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal IEnumerator routine;
        internal bool done;
        int yieldedFrame;
        float resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal bool IsReady()
        {
            return !done && Engine.frameCount > yieldedFrame && Time.time >= resumeAt;
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            yieldedFrame = Engine.frameCount;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeAt = wait != null ? Time.time + wait.seconds : float.MinValue;
        }
    }
}
