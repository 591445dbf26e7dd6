// Stand-in for the Unity engine (UnityEngine.dll): coroutines and the things they wait for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            progress = 1f;
            isDone = true;
            if (completed != null)
                completed(this);
        }
    }

    // A running routine: a stack of enumerators (nested routines run inside their caller) and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal string MethodName;
        internal bool Finished;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitFor;
        private int yieldFrame;
        private float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
            stack.Push(routine);
        }

        internal bool IsReady(EngineLoop.Phase phase)
        {
            if (waitFor is WaitForEndOfFrame)
                return phase == EngineLoop.Phase.EndOfFrame;
            // Here a frame has exactly one fixed step, at its start, so this resumes on the next
            // frame, whereas Unity runs fixed steps on their own timestep, zero or several times a
            // frame.
            if (waitFor is WaitForFixedUpdate)
                return phase == EngineLoop.Phase.Fixed && Time.frameCount > yieldFrame;
            if (phase != EngineLoop.Phase.Update || Time.frameCount <= yieldFrame)
                return false;
            if (waitFor is WaitForSeconds)
                return Time.time >= resumeAt - 1e-5f;
            var other = waitFor as Coroutine;
            if (other != null)
                return other.Finished;
            var operation = waitFor as AsyncOperation;
            return operation == null || operation.isDone;
        }

        internal void Step()
        {
            while (!Finished)
            {
                if (Owner.destroyed)
                {
                    Finished = true;
                    return;
                }
                var top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Finished = true;
                    EngineLoop.HandleException(e);
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                        Finished = true;
                    continue;
                }
                var current = top.Current;
                var nested = current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                waitFor = current;
                yieldFrame = Time.frameCount;
                var seconds = current as WaitForSeconds;
                if (seconds != null)
                    resumeAt = Time.time + seconds.Seconds;
                return;
            }
        }
    }
}
