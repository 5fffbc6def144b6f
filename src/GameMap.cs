using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The map: keeps the player, hands out its list of monsters to the spawners, and restarts or
/// ends the game.
/// </summary>
public class GameMap : MonoBehaviour {
   public static GameMap instance;

   public List<MonsterEnum> monsters = new List<MonsterEnum>();
   private int nextMonster = 0;

   public static Player Player {
      get;private set;
   }
   public static bool IsPause {
      get;set;
   }
   public static bool IsSkipMode {
      get;set;
   }

   /// <summary>
   /// The active monsters under the map.
   /// </summary>
   public static int MonsterCount {
      get {
         int count = 0;
         for (int i = 0; i < instance.transform.childCount; i++) {
            Transform child = instance.transform.GetChild(i);
            if (child.gameObject.activeSelf && child.GetComponent<Monster>() != null) {
               count++;
            }
         }
         return count;
      }
   }

   void Awake() {
      instance = this;
      Player = null;
      IsPause = IsSkipMode = false;
   }

   public static void registerPlayer(Player player) {
      Player = player;
   }

   /// <summary>
   /// The next monster of the list, or null when the list is spent.
   /// </summary>
   public static MonsterEnum popMonster() {
      if (instance.nextMonster >= instance.monsters.Count) {
         return null;
      }
      return instance.monsters[instance.nextMonster++];
   }

   public static void restart() {
      Player.reset();
   }

   /// <summary>
   /// Ends the game by pausing the map.
   /// </summary>
   public static void gameOver() {
      IsPause = true;
   }
}
