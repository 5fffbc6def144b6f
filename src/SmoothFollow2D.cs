using UnityEngine;

/// <summary>
/// The camera's script: Shake shakes the camera for 0.2 seconds.
/// </summary>
public class SmoothFollow2D : MonoBehaviour {
   private static SmoothFollow2D instance;

   private float shakeTime = 0;
   private Vector3 origin;

   void Awake() {
      instance = this;
   }

   public static void Shake() {
      // The rest position is taken only when no shake is running, so a shake during a shake still
      // returns to it.
      if (instance.shakeTime <= 0) {
         instance.origin = instance.transform.localPosition;
      }
      instance.shakeTime = 0.2f;
   }

   void Update() {
      if (shakeTime > 0) {
         shakeTime -= Time.deltaTime;
         Vector3 offset = new Vector3(MathUtil.random(-0.1f, 0.1f), MathUtil.random(-0.1f, 0.1f));
         // The last frame puts the camera back exactly at rest.
         transform.localPosition = shakeTime > 0 ? origin + offset : origin;
      }
   }
}
