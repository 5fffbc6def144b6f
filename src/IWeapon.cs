using UnityEngine;

/// <summary>
/// The weapon that a player holds.
/// </summary>
public interface IWeapon {
   Item.Weapon Type {get;}
   int CurBullet {get;set;}
   int MaxBullet {get;}
   bool IsAttackable {get;}

   void reset();

   /// <summary>
   /// Spends a bullet and returns the recoil.
   /// </summary>
   float shot(float x, float y);

   Vector2 getLookAtDir(int index);
}
