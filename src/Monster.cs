using UnityEngine;

/// <summary>
/// A monster: a hit of one of its parts on the player damages the player by the monster's attack.
/// </summary>
public class Monster : MonoBehaviour {
   public float atk = 10;

   public float BonusStatus {
      get;set;
   }

   /// <summary>
   /// Called by a part of the monster, named partName, whose trigger touches other.
   /// </summary>
   public void OnTriggerEnter2DEX(Collider2D other, string partName) {
      Player player = other.GetComponent<Player>();
      if (player != null) {
         player.damaged(atk);
      }
   }
}
