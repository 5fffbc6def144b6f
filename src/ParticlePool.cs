using UnityEngine;
using System.Collections.Generic;

public class ParticlePool : MonoBehaviour {

   /// <summary>
   /// Static, so the pool is shared through obtain. Start must run before the first call, otherwise
   /// the list does not exist yet.
   /// </summary>
   private static List<ParticleSystem> effectList;
   private static Transform self;

   // Use this for initialization
   void Start () {
      effectList = new List<ParticleSystem>();
      self = transform;
   }

   public static ParticleSystem obtain(string name) {
      // Reuses an idle system of the effect asked for.
      for (int i = 0; i < effectList.Count; i++) {
         if (effectList[i].isPlaying == false && effectList[i].gameObject.name == name) {
            effectList[i].gameObject.SetActive(true);
            return effectList[i];
         }
      }

      // A new instance is created only when no system of that effect is idle. The pool only grows.
      GameObject effectObj = Instantiate(Resources.Load("Effects/" + name, typeof(GameObject))) as GameObject;
      effectObj.name = name;
      ParticleSystem effect = effectObj.GetComponent<ParticleSystem>();
      effect.transform.parent = self;
      effectList.Add(effect);
      return effect;
   }
}
