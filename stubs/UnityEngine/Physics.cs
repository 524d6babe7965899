// Stands in for the Unity engine: 2D bodies, box colliders and raycasts. Bodies are not moved here:
// the host moves them and reports their contacts with SendMessage.
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    /// <summary>A body of mass 1: an impulse adds to the velocity, a force adds one physics step (0.02 s) of it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode) =>
            velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1 : 0.02f);

        public void AddRelativeForce(Vector2 relativeForce) => AddForce(transform.rotation * relativeForce, ForceMode2D.Force);
    }

    /// <summary>A box of this size around its object's position.</summary>
    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct Ray2D
    {
        public Vector2 origin, direction;

        public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction.Normalized(); }

        public Vector2 GetPoint(float distance) => origin + direction * distance;
    }

    public static class Physics2D
    {
        /// <summary>The nearest active collider along the ray; one that holds the origin is hit there.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var d = direction.Normalized();
            var nearest = new RaycastHit2D();
            float best = float.PositiveInfinity;
            foreach (var collider in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()))
            {
                Vector2 centre = collider.transform.position;
                float enter = 0, leave = float.PositiveInfinity;
                bool Slab(float o, float dir, float c, float half)
                {
                    if (dir == 0)
                        return o >= c - half && o <= c + half;
                    float t1 = (c - half - o) / dir, t2 = (c + half - o) / dir;
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    leave = System.Math.Min(leave, System.Math.Max(t1, t2));
                    return true;
                }
                if (Slab(origin.x, d.x, centre.x, collider.size.x / 2) && Slab(origin.y, d.y, centre.y, collider.size.y / 2)
                    && enter <= leave && enter < best)
                {
                    best = enter;
                    nearest = new RaycastHit2D { collider = collider, point = origin + d * enter };
                }
            }
            return nearest;
        }
    }
}
