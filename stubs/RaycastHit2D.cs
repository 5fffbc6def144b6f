// Stand-in for Unity's RaycastHit2D (not Unity).
namespace UnityEngine;

public struct RaycastHit2D {
   public Collider2D collider;
   public Vector2 point;
}
