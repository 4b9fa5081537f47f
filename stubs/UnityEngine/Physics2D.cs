// A stand-in for the Unity engine: 2D colliders as circles, overlap and cast queries, and rigidbody motion.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Force ? Time.deltaTime : 1);
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public static class Physics2D
    {
        private static IEnumerable<Collider2D> colliders => GameObject.ActiveComponents.OfType<Collider2D>();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
            colliders.Where(c => Vector2.Distance(point, c.transform.position) <= radius + c.radius).ToArray();

        /// <summary>The colliders that a circle of this radius touches on its way from origin along direction for distance.</summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance)
        {
            direction = direction.normalized;
            return colliders.Where(c =>
            {
                Vector2 offset = (Vector2)c.transform.position - origin;
                float along = System.Math.Clamp(Vector2.Dot(offset, direction), 0, distance);
                return Vector2.Distance(offset, direction * along) <= radius + c.radius;
            }).Select(c => new RaycastHit2D { transform = c.transform }).ToArray();
        }
    }
}
