/*
 * The archer variant of the player draws and releases a bow with LeanTween. attack starts
 * shotAnimation, whose 0.1 s tween bends the bow lines and hand. When that tween completes, it
 * calls shootArrow, which fires the weapon, shakes the camera, runs a 5-frame recoil on the upper
 * body and swings the hand forward. The shooting flag blocks new attacks from draw until release,
 * and PlayerData.Archer.Dodge can cancel a hit entirely.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerArcher : Player {

   public GameObject underArm;

   public Transform shotHand;
   public Transform topLine;
   public Transform bottomLine;

   private bool shooting = false;

   /// <summary>
   /// These are the rest angles of the bow lines; the draw rotates them apart by up to 20 degrees
   /// from here.
   /// </summary>
   private float topLineAngleZ = 0;
   private float bottomLineAngleZ = 180;

   private IEnumerator recoiling;

   public override void reset() {
      base.reset();
      // Clearing shooting drops a half-finished draw, so the next attack is not blocked.
      this.shooting = false;
      this.resetWeaponPosition();
      LeanTween.cancel(gameObject);
   }

   public override void attack(float x, float y) {
      if (this.weapon.IsAttackable && this.HP > 0 && !this.shooting) {
         this.shooting = true;
         shotAnimation(shootArrow);
      }
   }

   void resetWeaponPosition() {
      // Cancels every tween on the archer and snaps the hand, lower arm and bow lines back to
      // rest, which undoes a draw that was cut short.
      LeanTween.cancel(gameObject);
      if (this.shotHand != null) {
         LeanTween.cancel(this.shotHand.gameObject);
         this.shotHand.localEulerAngles = new Vector3(this.shotHand.localEulerAngles.x, this.shotHand.localEulerAngles.y, 0);
         this.shotHand.localEulerAngles = Vector3.zero;
      }
      if (this.underArm != null) {
         LeanTween.cancel(underArm);
         underArm.transform.localPosition = new Vector3(-0.064f, underArm.transform.localPosition.y, underArm.transform.localPosition.z);
      }
      if (this.topLine != null) {
         this.topLine.transform.localEulerAngles = new Vector3(0, 0, topLineAngleZ);
      }
      if (this.bottomLine != null) {
         this.bottomLine.transform.localEulerAngles = new Vector3(0, 0, bottomLineAngleZ);
      }
   }

   public override void damaged(float atk) {
      if (HP <= 0) {
         return;
      }
      // With Dodge, the hit is skipped. The popup is parented to the player to take its position,
      // then unparented so it no longer follows the player.
      if (PlayerData.Archer.Dodge) {
         GameObject obj = ObjectPool.Obtain("Dodge");
         obj.transform.parent = transform;
         obj.transform.localPosition = Vector3.zero;
         obj.transform.parent = null;
         obj.GetComponent<UIDodge>().show();
      }
      else {
         HP -= (int)(atk / PlayerData.Current.Defense);
         if (HP <= 0) {
            HP = 0;
            die();
            AudioManager.instance.death.Play();
         }
         else if (!AudioManager.instance.argh.isPlaying)
            AudioManager.instance.argh.Play();
         this.HPBar.set(PlayerData.Current.MaxHP, HP);
      }
   }

   public void shootArrow() {
		
      // shooting is cleared before firing, so a new attack can begin as soon as this release runs.
      shooting = false;
      resetWeaponPosition();
      if (this.weapon.IsAttackable && this.HP > 0) {
         float recoil = this.weapon.shot(0, 0);
         SmoothFollow2D.Shake();
         // dir is +1 when the shot points along the player's facing and -1 otherwise. Looking left
         // (x < 0) while turned 180 gives +1; looking right while turned 180 gives -1.
         int dir = this.weapon.getLookAtDir(0).x >= 0 ? 1 : -1;
         
         if (dir == 1) {
            dir *= this.transform.localEulerAngles.y == 0 ? 1 : - 1;
         }
         else {
            dir = this.transform.localEulerAngles.y != 0 && dir == -1 ? 1 : -1;
         }
         // When originAngleZ is 0, the previous recoil run is stopped before the new one starts
         // writing topMoveObject.
         if (originAngleZ == 0) {
            StopCoroutine(recoiling);
         }
         recoiling = shotRecoil(dir, recoil);
         StartCoroutine(recoiling);
      }
      // This runs whether or not the shot fired: the hand swings to 60 degrees over 0.1 s, and
      // onCompleteShot then zeroes it.
      LeanTween.rotateLocal(this.shotHand.gameObject, new Vector3(0, 0, 60), 0.1f).setEase(LeanTweenType.easeOutQuad)
         .setOnComplete(onCompleteShot);
   }

   IEnumerator shotRecoil(int dir, float recoil) {
      for (int i = 0; i < 5; i++) {
         yield return null;
         // Over 5 frames the upper body is pushed back 0.02·recoil per frame and rotated 3·recoil
         // degrees per frame. After frame 5 that is 0.1·recoil and 15·recoil degrees. Then it snaps
         // back.
         topMoveObject.transform.localPosition = new Vector3(-(i+1)*0.02f*dir * recoil , (i+1)*0.02f*dir * recoil, 0);
         topMoveObject.transform.localEulerAngles = new Vector3(0, 0, (i+1)*3*dir * recoil);
      }
      // The upper body holds full recoil for one more frame before snapping back.
      yield return null;
      topMoveObject.transform.localPosition = Vector3.zero;
      topMoveObject.transform.localEulerAngles = Vector3.zero;
   }

   public override void onRun(int dir) {
   }

   void shotAnimation(System.Action onShotReady) {
      LeanTween.cancel(gameObject);
      LeanTween.cancel(this.shotHand.gameObject);
      LeanTween.cancel(underArm);
      // The lower arm jumps out to x 0.32 and slides back toward -0.064 over 0.18 s. Meanwhile a
      // 0-to-20 value over 0.1 s drives the bow. When that value tween ends, shootArrow's reset
      // cancels the arm tween and snaps the arm to -0.064.
      underArm.transform.localPosition = new Vector3(0.32f, underArm.transform.localPosition.y, underArm.transform.localPosition.z);
      LeanTween.moveLocalX(underArm, -0.064f, 0.18f).setEase(LeanTweenType.easeOutQuad);
      LeanTween.value(gameObject, onShotAnimationValue, 0, 20, 0.1f)
         .setOnComplete(onShotReady)
         .setEase(LeanTweenType.easeOutQuad);
   }

   void onShotAnimationValue(float value) {
      // At value 20 the top line sits at -20 degrees, the bottom line at 200 and the hand at 40.
      topLine.transform.localEulerAngles = new Vector3(topLine.transform.localEulerAngles.x, topLine.transform.localEulerAngles.y, topLineAngleZ - value);
      bottomLine.transform.localEulerAngles = new Vector3(bottomLine.transform.localEulerAngles.x, bottomLine.transform.localEulerAngles.y, bottomLineAngleZ + value);
      shotHand.transform.localEulerAngles = new Vector3(shotHand.transform.localEulerAngles.x, shotHand.transform.localEulerAngles.y, value*2);
   }

   void onCompleteShot() {
      this.shotHand.localEulerAngles = Vector3.zero;
   }

   // weapon
   public override void swapWeapon() {
      // Unlike the base version, no Gun reload is cancelled here; the slots still swap through
      // equipWeapon.
      Item.Weapon temp = this.MainWeapon;
      this.equipWeapon(this.SecondWeapon);
      this.SecondWeapon = temp;
   }
}
