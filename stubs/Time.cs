// Stand-in for Unity's Time (not Unity): every frame is 0.02 s.
namespace UnityEngine;

public static class Time {
   public static readonly float deltaTime = 0.02f;
   public static readonly float fixedDeltaTime = 0.02f;
}
