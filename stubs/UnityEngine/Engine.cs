// Stand-in for the game engine's frame loop: a plain, headless replacement, not the engine itself.
// The host (the example program or a test) calls Engine.Step once a frame; a frame advances
// Time, runs Start and Update, resumes coroutines, then loads a scene that was asked for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static int frameCount { get; private set; }

        // The objects at the top of the hierarchy, for the host to look through.
        public static IReadOnlyList<GameObject> rootObjects
        {
            get { return roots.ToArray(); }
        }

        public static void Step(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            behaviours.RemoveAll(b => b.destroyed);
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!b.isActiveAndEnabled) continue;
                Run(() =>
                {
                    if (!b.started)
                    {
                        b.started = true;
                        b.SendMessage("Start");
                    }
                    if (b.isActiveAndEnabled) b.SendMessage("Update");
                });
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.Ready) Run(c.Resume);
            }
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }

        // As the engine does, an exception in one component is logged and the frame goes on.
        static void Run(Action step)
        {
            try
            {
                step();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }

        // Destroys every object, kept ones too, and starts time again from zero.
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) go.DestroyTree();
            behaviours.Clear();
            coroutines.Clear();
            Input.Reset();
            SceneManagement.SceneManager.Reset();
            Time.time = 0;
            Time.deltaTime = 0;
        }

        internal static void DestroyScene()
        {
            foreach (GameObject go in roots.ToArray())
            {
                if (!go.keptOnLoad) go.DestroyTree();
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int resumeFrame;
        float resumeTime;
        Coroutine awaited;

        readonly IEnumerator routine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal bool Started(MonoBehaviour by, IEnumerator with)
        {
            return owner == by && routine == with;
        }

        // Like the engine's, a coroutine ends with its object, and waits while the object is inactive.
        internal bool Ready
        {
            get
            {
                if (owner.destroyed) done = true;
                if (done || !owner.gameObject.activeInHierarchy) return false;
                if (awaited != null && !awaited.done) return false;
                return Engine.frameCount >= resumeFrame && Time.time >= resumeTime;
            }
        }

        internal void Resume()
        {
            awaited = null;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                resumeFrame = Engine.frameCount + 1;
                resumeTime = 0;
                WaitForSeconds wait = current as WaitForSeconds;
                if (wait != null) resumeTime = Time.time + wait.seconds;
                awaited = current as Coroutine;
                return;
            }
        }
    }
}
