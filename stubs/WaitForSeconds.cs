// Stand-in for Unity's WaitForSeconds (not Unity).
namespace UnityEngine;

public class WaitForSeconds {
   internal float seconds;

   public WaitForSeconds(float seconds) {
      this.seconds = seconds;
   }
}
