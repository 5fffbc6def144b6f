// Stand-in for Unity's Camera (not Unity, and no renderer): the screen point is the offset from the camera.
namespace UnityEngine;

public class Camera : Component {
   public static Camera mainCamera;

   private void Awake() {
      mainCamera = this;
   }

   public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
}
