// Stand-in for Unity's Quaternion (not Unity): it keeps plain Euler angles, each in 0..360.
namespace UnityEngine;

public struct Quaternion {
   public Vector3 eulerAngles;

   public static Quaternion Euler(Vector3 angles) {
      return new Quaternion {eulerAngles = new Vector3(wrap(angles.x), wrap(angles.y), wrap(angles.z))};
   }

   private static float wrap(float angle) => (angle % 360 + 360) % 360;
}
