/*
 * Shows the leg visuals that match a player status by activating one set of GameObjects and hiding
 * the rest. IDLE shows the standing front and back legs, RUN shows the looping skeleton run
 * animation, and JUMP shows only the jump pose. The player calls setStatus through IStatus, and
 * only when its status changes.
 */
using UnityEngine;

public class LegsStatus : Status {
   public GameObject runAnimation;
   public GameObject front;
   public GameObject back;
   public GameObject Jump;

   public SkeletonAnimation animation;

   // Use this for initialization
   void Start () {
   }
	
   // Update is called once per frame
   void Update () {
	
   }

   public override void setStatus(Player.Status status) {
      if (status == Player.Status.IDLE) {
         this.runAnimation.SetActive(false);
         this.Jump.SetActive(false);
         this.front.SetActive(true);
         this.back.SetActive(true);
         return;
      }
      else if (status == Player.Status.RUN) {
         this.runAnimation.SetActive(true);
         this.animation.AnimationName = "run";
         // The run animation loops for as long as the player runs.
         this.animation.loop = true;
         this.Jump.SetActive(false);
         this.front.SetActive(false);
         this.back.SetActive(false);
         
      }
      else if (status == Player.Status.JUMP) {
         this.Jump.SetActive(true);
         this.runAnimation.SetActive(false);
         this.front.SetActive(false);
         this.back.SetActive(false);
         
      }
   }
}
