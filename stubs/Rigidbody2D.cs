// Stand-in for Unity's Rigidbody2D (not Unity): the physics step moves it by velocity and gravity.
namespace UnityEngine;

public class Rigidbody2D : Component {
   public Vector2 velocity;
   public float gravityScale = 1;
}
