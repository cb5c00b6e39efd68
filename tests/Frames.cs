using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NetProto;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Steps the engine stand-in as its host would. Each test starts from an empty engine, with the
    /// API server setting on this machine: the views fetch avatars from it even offline. Each test
    /// keeps the saved preferences in a file of its own, empty at first.
    /// </summary>
    public class EngineTest : IDisposable
    {
        protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

        public EngineTest()
        {
            Environment.SetEnvironmentVariable("API_SERVER", "http://127.0.0.1:50020/v1");
            NetCore.Instance.Close();
            Engine.Reset();
            PlayerPrefs.Load(prefs);
        }

        public virtual void Dispose()
        {
            NetCore.Instance.Close();
            Engine.Reset();
            File.Delete(prefs);
        }

        public static void Run(float seconds, float frame = 0.1f)
        {
            for (float t = 0; t < seconds - frame / 2; t += frame) Engine.Step(frame);
        }

        /// <summary>
        /// Steps frames in real time until the condition holds; fails after five seconds.
        /// </summary>
        public static void Until(Func<bool> condition, string what)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.ElapsedMilliseconds < 5000, "timed out waiting for " + what);
                Thread.Sleep(2);
                Engine.Step(0.02f);
            }
        }
    }
}
