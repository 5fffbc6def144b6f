using UnityEngine;

/// <summary>
/// A weapon with a magazine: each shot spends a bullet and kicks back by the recoil; an empty one
/// reloads over its reload time.
/// </summary>
public class Gun : MonoBehaviour, IWeapon {
   public Item.Weapon type;
   public int maxBullet = 10;
   public float recoil = 1f;
   public float reloadTime = 1f;

   private float reloadLeft = 0;

   public Item.Weapon Type {
      get {return type;}
   }
   public int CurBullet {
      get;set;
   }
   public int MaxBullet {
      get {return maxBullet;}
   }
   public bool IsAttackable {
      get {return CurBullet > 0 && reloadLeft <= 0;}
   }

   void Awake() {
      reset();
   }

   void Update() {
      if (reloadLeft > 0) {
         reloadLeft -= Time.deltaTime;
         if (reloadLeft <= 0) {
            CurBullet = maxBullet;
         }
      }
   }

   public void reset() {
      CurBullet = maxBullet;
      reloadLeft = 0;
   }

   public float shot(float x, float y) {
      CurBullet--;
      if (CurBullet <= 0) {
         reloadLeft = reloadTime;
      }
      return recoil;
   }

   public void reloadCancel() {
      reloadLeft = 0;
   }

   /// <summary>
   /// The aim, from the weapon's rotation: z turns it, and y 180 mirrors it.
   /// </summary>
   public Vector2 getLookAtDir(int index) {
      Vector3 angles = transform.rotation.eulerAngles;
      double radian = angles.z * System.Math.PI / 180;
      float x = (float)System.Math.Cos(radian);
      return new Vector2(Mathf.RoundToInt(angles.y) == 180 ? -x : x, (float)System.Math.Sin(radian));
   }
}
