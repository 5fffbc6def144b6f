using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out objects by prefab name: an inactive one of that name is used again, else the prefab
/// is instantiated.
/// </summary>
public static class ObjectPool {
   private static List<GameObject> objects = new List<GameObject>();

   public static GameObject Obtain(string name) {
      objects.RemoveAll(obj => obj == null);
      GameObject pooled = objects.Find(obj => obj.name == name && !obj.activeSelf);
      if (pooled == null) {
         pooled = Object.Instantiate(Resources.Load(name, typeof(GameObject))) as GameObject;
         pooled.name = name;
         objects.Add(pooled);
         poolItem(pooled)?.AwakePoolItem();
      }
      pooled.SetActive(true);
      poolItem(pooled)?.StartPoolItem();
      return pooled;
   }

   private static IPoolItem poolItem(GameObject obj) {
      return obj.GetComponent(typeof(IPoolItem)) as IPoolItem;
   }
}
