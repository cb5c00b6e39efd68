// Replacement for the DOTween tweening library, not the library itself: only DOTween.To for a float,
// the one call the game makes. A tween moves its value evenly from where it stands to the end value
// over the engine's frames and lands exactly on the end value.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static void To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            TweenRunner.Add(new Tween(getter(), endValue, duration, setter));
        }
    }

    sealed class Tween
    {
        readonly float from;
        readonly float to;
        readonly float duration;
        readonly Action<float> setter;
        float elapsed;

        internal Tween(float from, float to, float duration, Action<float> setter)
        {
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.setter = setter;
        }

        // Moves one frame on; true once the value has landed on the end value.
        internal bool Step(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed >= duration)
            {
                setter(to);
                return true;
            }
            setter(from + (to - from) * elapsed / duration);
            return false;
        }
    }

    // An object of its own, kept across scene loads, that moves every tween once a frame.
    sealed class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("Tweens");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.Step(Time.deltaTime)) tweens.Remove(tween);
            }
        }
    }
}
