// Stand-in for Unity's Collider2D (not Unity): a box of its size around its object's position.
namespace UnityEngine;

public class Collider2D : Component {
   public Vector2 size = new Vector2(1, 1);
   public bool isTrigger;

   internal bool overlaps(Collider2D other) {
      Vector2 a = transform.position, b = other.transform.position;
      return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
   }

   /// <summary>
   /// How far along the ray it enters the box, or MaxValue when it misses.
   /// </summary>
   internal float cast(Vector2 origin, Vector2 direction, float distance) {
      Vector2 center = transform.position;
      float near = 0, far = distance;
      for (int axis = 0; axis < 2; axis++) {
         float low = center[axis] - size[axis] / 2, high = center[axis] + size[axis] / 2;
         if (direction[axis] == 0) {
            if (origin[axis] < low || origin[axis] > high) return float.MaxValue;
            continue;
         }
         float t1 = (low - origin[axis]) / direction[axis], t2 = (high - origin[axis]) / direction[axis];
         near = System.Math.Max(near, System.Math.Min(t1, t2));
         far = System.Math.Min(far, System.Math.Max(t1, t2));
      }
      return near <= far ? near : float.MaxValue;
   }
}
