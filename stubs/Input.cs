// Stand-in for Unity's Input (not Unity): keys are pressed and released through Engine.key.
namespace UnityEngine;

public static class Input {
   public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);

   public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
}
