// Stand-in for Unity's Vector3 (not Unity).
namespace UnityEngine;

/// <summary>
/// Has no == operator, unlike Unity's approximate comparison.
/// </summary>
public struct Vector3 {
   public float x, y, z;

   public Vector3(float x, float y, float z = 0) {
      this.x = x;
      this.y = y;
      this.z = z;
   }

   public static Vector3 zero => new Vector3(0, 0, 0);

   public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
   public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
   public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

   public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
   public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}
