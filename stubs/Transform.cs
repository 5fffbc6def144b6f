// Stand-in for Unity's Transform (not Unity): translation and plain Euler angles, no matrices.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component {
   internal List<Transform> children = new List<Transform>();
   private Transform parentTransform;
   private Vector3 eulerAngles;

   public Vector3 localPosition { get; set; }

   /// <summary>
   /// Kept in 0..360, as the engine reads them back.
   /// </summary>
   public Vector3 localEulerAngles {
      get => eulerAngles;
      set => eulerAngles = Quaternion.Euler(value).eulerAngles;
   }

   public Vector3 position {
      get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
      set => localPosition = parentTransform == null ? value : value - parentTransform.position;
   }

   public Quaternion rotation {
      get => Quaternion.Euler(parentTransform == null ? eulerAngles : parentTransform.rotation.eulerAngles + eulerAngles);
      set => localEulerAngles = parentTransform == null ? value.eulerAngles : value.eulerAngles - parentTransform.rotation.eulerAngles;
   }

   /// <summary>
   /// Setting it keeps the world position.
   /// </summary>
   public Transform parent {
      get => parentTransform;
      set {
         Vector3 world = position;
         parentTransform?.children.Remove(this);
         parentTransform = value;
         value?.children.Add(this);
         position = world;
      }
   }

   public int childCount => children.Count;

   public Transform GetChild(int index) => children[index];
}
