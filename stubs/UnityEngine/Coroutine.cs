// Stand-in for the Unity engine: coroutines and the yield instructions the game waits on
// (a frame, scaled or real seconds, another coroutine or IEnumerator, an async operation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float until;
        internal bool stopped, done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

        internal bool Ready()
        {
            switch (waitingOn)
            {
                case WaitForSeconds _: return Time.time >= until;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= until;
                case Coroutine other: return other.done || other.stopped;
                case AsyncOperation operation: return operation.isDone;
                // Anything else yielded, null or an instruction this stub doesn't define, resumes
                // on the next frame. In Unity, WaitForEndOfFrame and WaitForFixedUpdate resume at
                // other points of the frame.
                default: return true;
            }
        }

        internal void Step()
        {
            while (!stopped && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = current;
                if (current is WaitForSeconds w) until = Time.time + w.seconds;
                if (current is WaitForSecondsRealtime r) until = Time.realtimeSinceStartup + r.seconds;
                return;
            }
            done = true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        float loaded;
        public bool allowSceneActivation = true;
        public bool isDone { get; private set; }
        /// <summary>Loading takes a few frames; it stops at 0.9 until the scene may activate.</summary>
        public float progress { get { return isDone ? 1f : loaded; } }
        /// <summary>
        /// Progress climbs a fixed 0.15 a frame in this stub, capped at 0.9, whatever is being
        /// loaded.
        /// </summary>
        internal void Advance() { loaded = System.Math.Min(0.9f, loaded + 0.15f); }
        internal void Complete() { isDone = true; }
    }

    public class ResourceRequest : AsyncOperation
    {
        readonly string path;
        Object loaded;
        internal ResourceRequest(string path)
        {
            this.path = path;
            Engine.LateFrameOnce(() => { loaded = Resources.Load(path); Complete(); });
        }
        public Object asset { get { return loaded; } }
    }
}
