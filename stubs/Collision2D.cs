// Stand-in for Unity's Collision2D (not Unity).
namespace UnityEngine;

public class Collision2D {
   public GameObject gameObject;
}
