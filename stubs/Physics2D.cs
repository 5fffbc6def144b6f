// Stand-in for Unity's Physics2D (not Unity): rays against the active box colliders.
namespace UnityEngine;

public static class Physics2D {
   /// <summary>
   /// The nearest box on the layers of the mask that the ray meets within the distance; a ray
   /// that starts inside a box meets it at its origin.
   /// </summary>
   public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
      RaycastHit2D hit = new RaycastHit2D();
      float nearest = float.MaxValue;
      foreach (Collider2D collider in Engine.active<Collider2D>()) {
         float t = (layerMask & 1 << collider.gameObject.layer) == 0 ? float.MaxValue : collider.cast(origin, direction, distance);
         if (t < nearest) {
            nearest = t;
            hit = new RaycastHit2D {collider = collider, point = origin + direction * t};
         }
      }
      return hit;
   }
}
