// Stand-in for the LeanTween library (not LeanTween, which no registry serves): tweens run over the engine's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts and cancels tweens; a MonoBehaviour of its own moves them each frame.
/// </summary>
public class LeanTween : MonoBehaviour {
   /// <summary>
   /// Tweens sit in one unbounded static list, unlike LeanTween's fixed-size pool of reusable
   /// slots.
   /// </summary>
   private static List<LTDescr> tweens = new List<LTDescr>();
   private static LeanTween ticker;

   public static LTDescr rotateLocal(GameObject obj, Vector3 to, float time) {
      Vector3 from = obj.transform.localEulerAngles;
      return add(obj, time, t => obj.transform.localEulerAngles = from + (to - from) * t);
   }

   public static LTDescr moveLocalX(GameObject obj, float to, float time) {
      float from = obj.transform.localPosition.x;
      return add(obj, time, t => {
         Vector3 p = obj.transform.localPosition;
         obj.transform.localPosition = new Vector3(from + (to - from) * t, p.y, p.z);
      });
   }

   public static LTDescr value(GameObject obj, Action<float> onUpdate, float from, float to, float time) {
      return add(obj, time, t => onUpdate(from + (to - from) * t));
   }

   public static void cancel(GameObject obj) {
      tweens.RemoveAll(tween => tween.gameObject == obj);
   }

   private static LTDescr add(GameObject obj, float time, Action<float> apply) {
      if (ticker == null) {
         tweens.Clear();
         ticker = new GameObject("LeanTween").AddComponent<LeanTween>();
      }
      LTDescr tween = new LTDescr {gameObject = obj, time = time, apply = apply};
      tweens.Add(tween);
      return tween;
   }

   private void Update() {
      foreach (LTDescr tween in tweens.ToList()) {
         if (!tweens.Contains(tween)) continue;
         tween.passed += Time.deltaTime;
         float ratio = Math.Min(1f, tween.passed / tween.time + 1e-4f);
         tween.apply(1 - (float)Math.Pow(1 - ratio, (int)tween.ease));
         if (ratio >= 1) {
            tweens.Remove(tween);
            tween.onComplete?.Invoke();
         }
      }
   }
}
