using UnityEngine;

public static class MathUtil {
   /// <summary>
   /// From min up to max, max excluded.
   /// </summary>
   public static int random(int min, int max) {
      return Random.Range(min, max);
   }

   public static float random(float min, float max) {
      return Random.Range(min, max);
   }
}
