using UnityEngine;
using System.Text.Json;

/// <summary>
/// A character's data in play: what was stored, else its defaults. Current is the character
/// played.
/// </summary>
public class PlayerData : PlayerDefaultData {
   private static readonly JsonSerializerOptions JSON = new JsonSerializerOptions {IncludeFields = true};

   public static PlayerData Current;
   public static PlayerData Archer;
   public static PlayerData Gunner;

   public Player.Type Type;

   /// <summary>
   /// Reads both characters' data and makes the one of this type current.
   /// </summary>
   public static void load(Player.Type type) {
      Archer = read(Player.Type.Archer, ArcherWeapons);
      Gunner = read(Player.Type.Gunner, GunnerWeapons);
      Current = type == Player.Type.Archer ? Archer : Gunner;
   }

   private static PlayerData read(Player.Type type, Item.Weapon[] owned) {
      string stored = PlayerPrefs.GetString(type.ToString(), null);
      if (stored != null) {
         return JsonSerializer.Deserialize<PlayerData>(stored, JSON);
      }
      PlayerData data = new PlayerData {Type = type};
      foreach (Item.Weapon weapon in System.Enum.GetValues<Item.Weapon>()) {
         data.Weapons.Add(new Weapon {Type = weapon, Have = System.Array.IndexOf(owned, weapon) >= 0});
      }
      return data;
   }

   /// <summary>
   /// Stores the current character's data.
   /// </summary>
   public static void update() {
      PlayerPrefs.SetString(Current.Type.ToString(), JsonSerializer.Serialize(Current, JSON));
   }

   public Weapon getWeapon(Item.Weapon type) {
      return Weapons.Find(weapon => weapon.Type == type);
   }
}
