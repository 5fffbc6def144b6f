// Stand-in for Unity's Camera (not Unity, and no renderer): it only marks the main camera.
namespace UnityEngine;

public class Camera : Component {
   public static Camera mainCamera;

   private void Awake() {
      mainCamera = this;
   }
}
