using System;
using System.Threading.Tasks;
using UnityEngine;

namespace ZenleVia.Utils
{
    public static class InterpolationUtilities
    {
        /// <summary>
        /// Hands onUpdate the eased point between from and to once a frame for duration seconds, then to itself.
        /// </summary>
        public static async void LerpVector2Async(Vector2 from, Vector2 to, float duration, Action<Vector2> onUpdate, Func<float, float> easing)
        {
            for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
            {
                onUpdate(from + (to - from) * easing(elapsed / duration));
                await Task.Yield();
            }
            onUpdate(to);
        }

        public static class EasingMethods
        {
            /// <summary>
            /// Backs off a little before it speeds towards the end.
            /// </summary>
            public static float EaseInBack(float t)
            {
                const float c1 = 1.70158f;
                const float c3 = c1 + 1f;
                return c3 * t * t * t - c1 * t * t;
            }
        }
    }
}
