// Stand-in for a DOTween tween: advanced each frame by TweenRunner until its end value, then it
// calls OnComplete and OnKill.
using System;

namespace DG.Tweening
{
    public class Tween
    {
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;
        private TweenCallback onComplete;
        private TweenCallback onKill;

        internal Tween(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tween OnKill(TweenCallback action)
        {
            onKill = action;
            return this;
        }

        /// <summary>Moves the tween on by dt; true once it has ended.</summary>
        internal bool Step(float dt)
        {
            elapsed += dt;
            float progress = Math.Min(elapsed / duration, 1f);
            apply(progress);
            if (progress < 1f)
                return false;
            if (onComplete != null)
                onComplete();
            if (onKill != null)
                onKill();
            return true;
        }
    }
}
