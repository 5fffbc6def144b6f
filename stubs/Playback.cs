// Part of the Unity stand-in (not Unity): what a sound and a particle system share; a played one lasts its duration.
namespace UnityEngine;

public abstract class Playback : Component {
   public float duration = 1f;
   private double stopAt;

   public bool isPlaying => Engine.time < stopAt;

   public void Play() => stopAt = Engine.time + duration;

   public void Stop() => stopAt = 0;
}
