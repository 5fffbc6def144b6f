// Stand-in for Unity's MonoBehaviour (not Unity): coroutines step after Update.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class MonoBehaviour : Component {
   /// <summary>
   /// Each running coroutine and the time it resumes at: the next frame after a null, or after a
   /// WaitForSeconds has passed.
   /// </summary>
   private Dictionary<IEnumerator, double> routines = new Dictionary<IEnumerator, double>();

   public void StartCoroutine(IEnumerator routine) {
      step(routine);
   }

   /// <summary>
   /// Stops the coroutine that this enumerator runs, if any.
   /// </summary>
   public void StopCoroutine(IEnumerator routine) {
      if (routine != null) routines.Remove(routine);
   }

   private void step(IEnumerator routine) {
      if (routine.MoveNext()) {
         routines[routine] = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds - 0.001 : 0.01);
      }
      else {
         routines.Remove(routine);
      }
   }

   internal void stepCoroutines() {
      foreach (KeyValuePair<IEnumerator, double> routine in routines.ToList()) {
         if (routines.ContainsKey(routine.Key) && routine.Value <= Engine.time) step(routine.Key);
      }
   }
}
