// Stand-in for Unity's Vector2 (not Unity).
namespace UnityEngine;

/// <summary>
/// An index other than 0 gives y; Unity throws.
/// </summary>
public struct Vector2 {
   public float x, y;

   public Vector2(float x, float y) {
      this.x = x;
      this.y = y;
   }

   public static Vector2 zero => new Vector2(0, 0);
   public static Vector2 up => new Vector2(0, 1);

   public float this[int axis] => axis == 0 ? x : y;

   public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
   public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
   public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
}
