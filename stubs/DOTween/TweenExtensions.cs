// Stand-in for DOTween's Transform shortcuts: move, scale and a punch that returns to its start.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping)
        {
            var from = target.position;
            return TweenRunner.Add(duration, p => target.position = from + (endValue - from) * p);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.localScale;
            return TweenRunner.Add(duration, p => target.localScale = from + (endValue - from) * p);
        }

        /// <summary>Swings the scale by punch, fading out over the tween, back to the start value.</summary>
        public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            var from = target.localScale;
            return TweenRunner.Add(duration, p => target.localScale = from + punch * ((1 - p) * (float)Math.Sin(p * Math.PI * 2 * vibrato)));
        }
    }
}
