// Stand-in for LeanTween's LTDescr (not LeanTween): one running tween.
using System;
using UnityEngine;

/// <summary>
/// Just two setters; LeanTween's LTDescr has many more.
/// </summary>
public class LTDescr {
   internal GameObject gameObject;
   internal float time, passed;
   internal LeanTweenType ease = LeanTweenType.linear;
   internal Action<float> apply;
   internal Action onComplete;

   public LTDescr setEase(LeanTweenType ease) {
      this.ease = ease;
      return this;
   }

   public LTDescr setOnComplete(Action onComplete) {
      this.onComplete = onComplete;
      return this;
   }
}
