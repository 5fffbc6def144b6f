public class Item {
   /// <summary>
   /// The weapons; each names its prefab, "Weapons/&lt;name&gt;".
   /// </summary>
   public enum Weapon {
      Pistol, Rifle, Bow, Crossbow
   }
}
