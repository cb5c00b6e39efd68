// Replacement for the DOTween tweening library, not the library itself: only DOTween.To for a float,
// the one call the game makes. A tween eases its value from where it stands to the end value over
// the engine's frames (out-quad, the library's default ease) and lands exactly on the end value.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public static class DOTween
    {
        public static void To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            TweenRunner.Add(new Tween(getter(), endValue, duration, setter));
        }
    }

    sealed class Tween
    {
        readonly float from;
        readonly float to;
        readonly float duration;
        readonly DOSetter<float> setter;
        float elapsed;

        internal Tween(float from, float to, float duration, DOSetter<float> setter)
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
            float t = elapsed / duration;
            setter(from + (to - from) * t * (2 - t));
            return false;
        }
    }

    // The library's own object, kept across scene loads, that moves every tween once a frame.
    sealed class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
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
