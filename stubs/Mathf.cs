// Stand-in for Unity's Mathf (not Unity).
namespace UnityEngine;

public static class Mathf {
   public static int RoundToInt(float f) => (int)System.Math.Round(f);
}
