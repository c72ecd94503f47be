// Stand-in for the DOTween tween library (DG.Tweening): each tween moves its value from where it is to
// its end over the duration, evenly, in scaled game time, run by the engine stand-in's frames.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Tween(target, target.localScale, endValue, duration, v => target.localScale = v);
        }

        public static void DOMove(this Transform target, Vector3 endValue, float duration, bool snapping)
        {
            Tween(target, target.position, endValue, duration, v => target.position = v);
        }

        public static void DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Tween(target, target.localEulerAngles, endValue, duration, v => target.localEulerAngles = v);
        }

        static void Tween(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> set)
        {
            float elapsed = 0;
            Engine.tweens.Add(() =>
            {
                if (!target)
                    return false;
                elapsed += Time.deltaTime;
                set(Vector3.Lerp(from, to, duration > 0 ? elapsed / duration : 1));
                return elapsed < duration;
            });
        }
    }
}
