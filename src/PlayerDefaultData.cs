using System.Collections.Generic;

/// <summary>
/// A character's data at the start of a game: its stats and the weapons it owns.
/// </summary>
public class PlayerDefaultData {
   /// <summary>
   /// A weapon, and whether the character owns it.
   /// </summary>
   public class Weapon {
      public Item.Weapon Type;
      public bool Have;
   }

   public static readonly Item.Weapon[] ArcherWeapons = {Item.Weapon.Bow, Item.Weapon.Crossbow};
   public static readonly Item.Weapon[] GunnerWeapons = {Item.Weapon.Pistol, Item.Weapon.Rifle};

   public int MaxHP = 100;
   /// <summary>
   /// The part of MaxHP healed every 0.5 seconds.
   /// </summary>
   public float Recorvery = 0.02f;
   public float Speed = 1f;
   public float Defense = 1f;
   public int Heart = 1;
   public int SkillPoint = 0;
   public bool Dodge = false;
   public List<Weapon> Weapons = new List<Weapon>();
}
