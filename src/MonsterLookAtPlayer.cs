/*
 * Turns a monster to face the player, checking once every 0.15 seconds: y rotation is 0 while the
 * player is to its left and 180 otherwise, and its z tilt is kept.
 */
using UnityEngine;

public class MonsterLookAtPlayer : MonoBehaviour {

   private float calTime;

   private bool enable = true;
   public bool Enable {
      set {
         enable = value;
         if (enable) {
            // A calTime of 1 is already past the 0.15 threshold, so a re-enabled monster turns on
            // its very next frame.
            this.calTime = 1;
         }
      }

      get {
         return enable;
      }
   }

   void Start () {
   }

   void Update () {
      if (Enable) {
         calTime += Time.deltaTime;
         if (0.15f <= calTime) {
            calTime = 0;
            if (GameMap.Player.transform.position.x < transform.position.x) {
               transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z);
            }
            else {
               transform.localEulerAngles = new Vector3(0, 180, transform.localEulerAngles.z);
            }
         }
      }
   }
}
