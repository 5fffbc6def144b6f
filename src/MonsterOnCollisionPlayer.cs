/*
 * Forwards trigger enter and stay events to the owning Monster, passing this object's name with
 * the other collider.
 */
using UnityEngine;

public class MonsterOnCollisionPlayer : MonoBehaviour {
   public Monster monster;

   void OnTriggerEnter2D(Collider2D other) {
      monster.OnTriggerEnter2DEX(other, gameObject.name);
   }

   void OnTriggerStay2D(Collider2D other) {
      monster.OnTriggerEnter2DEX(other, gameObject.name);
   }
}
