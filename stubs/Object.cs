// Stand-in for Unity's Object (not Unity): a destroyed object compares equal to null, as there.
namespace UnityEngine;

public class Object {
   internal bool dead;
   internal System.Func<GameObject> recipe;

   public string name { get; set; }

   /// <summary>
   /// Builds a fresh object from a prefab's recipe.
   /// </summary>
   public static Object Instantiate(Object original) {
      return original.recipe();
   }

   /// <summary>
   /// Destroys a GameObject at the end of the frame.
   /// </summary>
   public static void Destroy(Object obj) {
      Engine.destroying.Add((GameObject)obj);
   }

   public static bool operator ==(Object a, Object b) {
      return ReferenceEquals(a, b) || gone(a) && gone(b);
   }

   public static bool operator !=(Object a, Object b) {
      return !(a == b);
   }

   private static bool gone(Object obj) {
      return obj is null || obj.dead || obj is Component c && c.gameObject.dead;
   }
}
