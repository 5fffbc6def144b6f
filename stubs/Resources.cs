// Stand-in for Unity's Resources (not Unity): a prefab is a recipe that the host registers.
using System.Collections.Generic;

namespace UnityEngine;

public static class Resources {
   private static Dictionary<string, System.Func<GameObject>> prefabs = new Dictionary<string, System.Func<GameObject>>();

   /// <summary>
   /// The host's side: registers the recipe that builds the prefab of this path.
   /// </summary>
   public static void add(string path, System.Func<GameObject> recipe) {
      prefabs[path] = recipe;
   }

   public static Object Load(string path, System.Type type) {
      return prefabs.TryGetValue(path, out System.Func<GameObject> recipe) ? new Object {recipe = recipe} : null;
   }
}
