// Stand-in for Unity's Random (not Unity).
namespace UnityEngine;

public static class Random {
   private static System.Random random = new System.Random();

   /// <summary>
   /// From min up to max, max excluded.
   /// </summary>
   public static int Range(int min, int max) => random.Next(min, max);

   public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}
