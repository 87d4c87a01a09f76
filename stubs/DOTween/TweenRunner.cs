// Stand-in for DOTween's frame runner: one component on a hidden object outside the UI advances
// every tween each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class TweenRunner : MonoBehaviour
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static TweenRunner runner;

        internal static Tween Add(float duration, Action<float> apply)
        {
            if (runner == null)
                runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            var tween = new Tween(duration, apply);
            tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (var tween in tweens.ToArray())
                if (tween.Step(Time.deltaTime))
                    tweens.Remove(tween);
        }
    }
}
