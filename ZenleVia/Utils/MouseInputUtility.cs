/*
 * Maps the cursor to world space through Camera.main; the direction is the raw offset to it, not
 * normalized.
 */
using UnityEngine;

namespace ZenleVia.Utils
{
    public static class MouseInputUtility
    {
        public static Vector2 GetMousePosInWorld()
        {
            return Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        public static Vector2 GetDirectionToMouse(Vector2 from)
        {
            return GetMousePosInWorld() - from;
        }
    }
}
