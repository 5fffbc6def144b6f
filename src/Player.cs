/*
 * Drives a side-scrolling player by hand rather than through the physics engine. FixedUpdate
 * integrates gravity into velocityY, moves along x while an arrow key is held, snaps to the ground
 * with a short raycast and regenerates HP. Update reads the arrow keys and turns two quick presses
 * of the same key into a jump. Status changes go through notifyBodies to each body part's IStatus,
 * and subclasses hook attack, onRun, damaged and the weapon methods. On death the rigidbody takes
 * over, and a coroutine then restarts the map or ends the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour, IPoolItem {
   public enum Status {
      IDLE,RUN,JUMP
   }

   public enum Type {
      NONE=0, Gunner, Archer
   }

   /// <summary>
   /// Terminal fall speed: gravity in FixedUpdate never drives velocityY below -23 units per
   /// second.
   /// </summary>
   private const float MAX_VELOCITY_Y = -23;
   private const float SPEED = 10f;

   private tk2dSpriteAnimator animator;
   public Type type = Type.NONE;
   public Status status = Status.IDLE;

   public GameObject body;
   public GameObject[] bodies;
   public GameObject topAngleObject;
   public GameObject topMoveObject;
   public GameObject armsObject;
   public GameObject armsChildObject;
   public GameObject weaponParent;
   protected IWeapon weapon;
   protected Transform weaponTransform;
   [HideInInspector]public float velocityY;

   protected float originAngleZ;

   private float lookAtAngleZ;

   private bool isGround;

   /// <summary>
   /// Seconds since the last arrow press. Update advances it only while one of the four flags below
   /// is set.
   /// </summary>
   private float doubleDownTime = 0;
   /// <summary>
   /// The four flags remember which handler made the last press. Each press sets its own flag and
   /// clears the other three, so a right press followed by a left press never counts as a double
   /// press.
   /// </summary>
   private bool doubleDownableRRight = false;
   private bool doubleDownableRLeft = false;
   private bool doubleDownableLRight = false;
   private bool doubleDownableLLeft = false;

   /// <summary>
   /// Holds HP only in its SimpleEnc-encoded form; read and write it through the HP property.
   /// </summary>
   private int encHP;

   public Shadow shadow;
   public ReloadBar ReloadBar;
   public UILevelUP uiLevelUP;
   public HPBar HPBar;

   public AudioSource walkAudio;
   public AudioSource jumpAudio;

   public bool testShot = false;

   private bool isDead = false;
   private float healTime = 0;

   public bool UseGravity {
      get;set;
   }
   public bool IsRightDown {
      get;set;
   }
   public bool IsLeftDown {
      get;set;
   }

   public bool isRightDoubleDown {get;set;}
   public bool isLeftDoubleDown {get;set;}

   public bool IsGround {
      get {return isGround;}
      set {
         // Landing levels the upper body that jump tilted.
         if (value) {
            this.topAngleObject.transform.localEulerAngles = Vector3.zero;
         }
         isGround = value;
      }
   }
   public int LastMovedDir {
      get;set;
   }

   public int HP {
      get {return SimpleEnc.decInt(encHP);}
      set {encHP = SimpleEnc.encInt(value);}
   }

   /// <summary>
   /// Aims the weapon. Angles in [-80, 90) are used as given, less one degree, so 45 becomes 44.
   /// Other angles turn the weapon 180 on y and set z to -angle - 180 - 1, so 120 becomes -301. The
   /// stored value is the adjusted one, not the one passed in.
   /// </summary>
   public float LookAt {
      get {return lookAtAngleZ;}
      set {
         lookAtAngleZ = value;

         if (-80 <= lookAtAngleZ && lookAtAngleZ < 90) {
            lookAtAngleZ -= 1f;
            this.weaponTransform.rotation = Quaternion.Euler(
               new Vector3(0, 0, lookAtAngleZ)
               );
         }
         else {
            lookAtAngleZ = - lookAtAngleZ - 180 - 1f;
            this.weaponTransform.rotation = Quaternion.Euler(
               new Vector3(0, 180, lookAtAngleZ)
               );
         }
      }
   }

   public IWeapon Weapon {
      set {
         // Only the Type of the assigned weapon is used; equipWeapon loads a fresh prefab, and the
         // object passed in is not kept.
         equipWeapon(value.Type);
      }
      get {
         return weapon;
      }
   }

   public Transform WeaponTransform {
      get {return weaponTransform;}
   }

   public Item.Weapon MainWeapon{get;set;}       
   public Item.Weapon SecondWeapon {get;set;}

   public virtual void AwakePoolItem() {
      GameMap.registerPlayer(this);
      // Takes the weapon already placed as the first child of weaponParent; equipWeapon later
      // replaces that child.
      weapon = weaponParent.transform.GetChild(0).GetComponent(typeof(IWeapon)) as IWeapon;
   }

   public virtual void StartPoolItem() {
   }
	
   void Start () {
      reset();
      this.HPBar.transform.localPosition = new Vector3(0, 3, 0);
      this.HPBar = HPBar.GetComponent<HPBar>();
      this.HPBar.sprite.color = new Color(0f, 170f/255, 0f);
   }

   /// <summary>
   /// Returns the player to the spawn pose with full HP. Gravity scale is 0 because FixedUpdate
   /// moves the body itself; die raises it so the body falls by physics.
   /// </summary>
   public virtual void reset() {
      UseGravity = true;
      doubleDownableRRight = doubleDownableRLeft = doubleDownableLRight = doubleDownableLLeft = false;
      doubleDownTime = 0f;
      HP = PlayerData.Current.MaxHP;
      if (this.HPBar != null) {
         this.HPBar.set(HP, HP);
      }
      if (this.Weapon != null) {
         this.Weapon.reset();
      }

      this.transform.localPosition = new Vector3(0, -2, 0);
      this.transform.localEulerAngles = Vector3.zero;
      this.rigidbody2D.velocity = Vector2.zero;
      this.rigidbody2D.gravityScale = 0f;
      velocityY = 0;
      this.isDead = false;

      this.IsRightDown = false;
      this.IsLeftDown = false;

      this.body.transform.localEulerAngles = Vector3.zero;

      // Points weaponTransform back at the parent until equipWeapon sets it to a new weapon
      // instance.
      weaponTransform = weaponParent.transform;
      this.armsChildObject.transform.localEulerAngles = Vector3.zero;
      if (armsChildObject.transform.childCount >= 1) {
         this.armsChildObject.transform.GetChild(0).localEulerAngles = Vector3.zero;
      }
   }

   void FixedUpdate() {
      if (GameMap.IsPause || this.isDead) {
         return;
      }
      healTime += Time.fixedDeltaTime;

      // Every 0.5 seconds HP gains MaxHP times Recorvery, rounded and capped at MaxHP: with MaxHP
      // 200 and 0.01, that is 2 HP per tick.
      if (0.5f <= healTime) {
         int maxHP = PlayerData.Current.MaxHP;
         HP += Mathf.RoundToInt(maxHP * PlayerData.Current.Recorvery);
         if (HP > maxHP) {
            HP = maxHP;
         }
         healTime = 0;
         this.HPBar.set(maxHP, HP);
      }

      float x = transform.localPosition.x;
      float y = transform.localPosition.y;
      float z = transform.localPosition.z;

      // lastY keeps the height from before this step's gravity, for the ground raycast below.
      float lastY = y;

      if (UseGravity) {
         // Gravity lowers velocityY by 50 per second down to the cap. From a jump's 26, the player
         // rises for 0.52 s and reaches -23 about 0.98 s in.
         velocityY -= Time.fixedDeltaTime * 50f;
         if (velocityY <= MAX_VELOCITY_Y) {
            velocityY = MAX_VELOCITY_Y;
         }
      }
      y += velocityY * Time.fixedDeltaTime;

      if (IsRightDown) {
         x += SPEED * Time.fixedDeltaTime * PlayerData.Current.Speed;
         if (IsGround) {
            notifyBodies(Status.RUN);
         }
         // Comparing the rounded angle keeps the facing from being rewritten every step once it is
         // already 0 (or 180 in the left branch).
         if (Mathf.RoundToInt(this.transform.localEulerAngles.y) != 0) {
            this.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
         }
      }
      else if (IsLeftDown) {
         x -= SPEED * Time.fixedDeltaTime * PlayerData.Current.Speed;
         if (IsGround) {
            notifyBodies(Status.RUN);
         }
         if (Mathf.RoundToInt(this.transform.localEulerAngles.y) != 180) {
            this.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
         }
      }
      else {
         if (IsGround) {
            notifyBodies(Status.IDLE);
         }
      }
      // The comparison runs before the new position is written, so it gives the sign of this
      // step's x motion.
      if (this.transform.localPosition.x < x) {
         LastMovedDir = 1;
      }
      else if (this.transform.localPosition.x > x) {
         LastMovedDir = -1;
      }
      else {
         LastMovedDir = 0;
      }

      bool isSnap = false;

      if (IsGround) {
         // While grounded, a ray 0.2 long is cast down from just above the old height against
         // layer mask 2048, which sets only bit 11, the layer OnCollisionEnter2D grounds on. A hit
         // sets the world y to the hit point. Without a hit, the gravity-moved position is used
         // instead, and velocityY has kept falling meanwhile.
         RaycastHit2D hitMap = Physics2D.Raycast(new Vector3(x, lastY + 0.1f), -Vector2.up, 0.2f, 2048);
         if (hitMap.collider != null) {
            isSnap = true;
            transform.position = new Vector3(x, hitMap.point.y);
         }
      }
      if (!isSnap) {
         this.transform.localPosition = new Vector3(x, y, z);
      }
      // The walking sound plays only while a move key is held on the ground.
      if ((IsRightDown || IsLeftDown) && IsGround) {
         if (!walkAudio.isPlaying) walkAudio.Play ();
      }
      else {
         if (walkAudio.isPlaying) walkAudio.Stop ();
      }
   }

   public virtual void attack(float x, float y) {
      
   }

   public void notifyBodies(Status status) {
      // Body parts are told only on a change, and each one needs an IStatus component. onRun still
      // fires on every RUN call, which FixedUpdate makes each step while the player runs on the
      // ground.
      if (this.status != status) {
         for (int i = 0; i < bodies.Length ; i++) {
            (bodies[i].GetComponent(typeof(IStatus)) as IStatus).setStatus(status);
         }
      }
      this.status = status;
      if (status == Status.RUN) {
         onRun(0);
      }
   }

   public virtual void onRun(int dir) {
      
   }

   void Update() {
      if (GameMap.IsPause || this.isDead) {
         return;
      }
      // The double-press timer only runs after a press, and each press zeroes it through
      // resetKeydownTime.
      if (doubleDownableRRight ||
          doubleDownableRLeft ||
          doubleDownableLRight ||
          doubleDownableLLeft) {
         doubleDownTime += Time.deltaTime;
      }

      if (Input.GetKeyDown(KeyCode.RightArrow)) {
         onRRightDown();
      }
      else if (Input.GetKeyUp(KeyCode.RightArrow)) {
         onRightUp();
      }
      if (Input.GetKeyDown(KeyCode.LeftArrow)) {
         onLLeftDown();
      }
      else if (Input.GetKeyUp(KeyCode.LeftArrow)) {
         onLeftUp();
      }
   }

   void onRRightDown() {
      // A second right press within 0.5 seconds, while grounded, jumps. Presses at 0 s and 0.3 s
      // jump; presses at 0 s and 0.6 s do not. Each press restarts the window, and jump clears
      // IsGround, so a quick third press cannot jump again in the air.
      if (doubleDownableRRight &&
          doubleDownTime <= 0.5f && IsGround) {
         onRightDoubleDown();
      }
      resetKeydownTime();
      IsRightDown = true;
      doubleDownableRRight = true;
      doubleDownableLLeft = doubleDownableLRight = doubleDownableRLeft = false;
   }

   void onLRightDown() {
      if (doubleDownableLRight &&
          doubleDownTime <= 0.5f && IsGround) {
         onRightDoubleDown();
      }
      resetKeydownTime();
      IsRightDown = true;
      doubleDownableLRight = true;
      doubleDownableRRight = doubleDownableLLeft = doubleDownableRLeft = false;
   }

   void onRightUp() {
      IsRightDown = false;
   }

   void onRLeftDown() {
      if (doubleDownableRLeft &&
          doubleDownTime <= 0.5f && IsGround) {
         onLeftDoubleDown();
      }
      resetKeydownTime();
      IsLeftDown = true;
      doubleDownableRLeft = true;
      doubleDownableRRight = doubleDownableLLeft = doubleDownableLRight = false;
   }

   void onLLeftDown() {
      if (doubleDownableLLeft &&
          doubleDownTime <= 0.5f && IsGround) {
         onLeftDoubleDown();
      }
      resetKeydownTime();
      IsLeftDown = true;
      doubleDownableLLeft = true;
      doubleDownableRRight = doubleDownableLRight = doubleDownableRLeft = false;
   }

   void onLeftUp() {
      IsLeftDown = false;
   }

   void onRightDoubleDown() {
      notifyBodies(Player.Status.JUMP);
      jump(1);
   }

   void onLeftDoubleDown() {
      notifyBodies(Player.Status.JUMP);
      jump(-1);
   }

   void jump(int dir) {
      // Upward speed 26 against gravity of 50 per second gives a rise of about 6.8 units. Clearing
      // IsGround stops the ground snap until the map collision sets it again.
      this.velocityY = 26;
      this.IsGround = false;
   jumpAudio.Play();
   if (dir == 1) {
      this.topAngleObject.transform.localEulerAngles = new Vector3(0f, 0f, 320f);
   }
   else if (dir == -1) {
      this.topAngleObject.transform.localEulerAngles = new Vector3(0f, 0f, -40f);
   }
   }

   void resetKeydownTime() {
      doubleDownTime = 0f;
   }

   void OnCollisionEnter2D(Collision2D collision) {
      // Landing on the map (layer 11) grounds the player.
      if (collision.gameObject.layer == 11) {
         IsGround = true;
      }
   }

   public virtual void damaged(float atk) {
      // The early return keeps die from running a second time once HP is 0.
      if (HP <= 0) {
         return;
      }
      // Damage is atk divided by Defense, truncated: atk 30 against Defense 4 takes 7 HP.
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

   public void die() {
      // Random.Range with ints excludes the max, so the body is flung with x in -5..4 and y in
      // 8..11. isDead then stops FixedUpdate and Update from moving it or reading keys.
      this.rigidbody2D.velocity = new Vector2(Random.Range(-5, 5), Random.Range(8, 12));
      this.rigidbody2D.gravityScale = 2f;
      LeanTween.rotateLocal(body, new Vector3(0f, 0f, 90f), 1f)
         .setEase(LeanTweenType.easeOutQuart);
      this.isDead = true;
      StartCoroutine(coDie());
   }

   IEnumerator coDie() {
      // After 2.5 seconds, a spare heart is spent to restart the map with a full magazine; without
      // one, the game ends.
      yield return new WaitForSeconds(2.5f);
      if (PlayerData.Current.Heart >= 1) {
         PlayerData.Current.Heart--;
         GameMap.restart();
         UI.showRevival();
         if (this.Weapon != null) {
            this.Weapon.CurBullet = this.Weapon.MaxBullet;
         }
      }
      else {
         GameMap.gameOver();
      }
   }

   public void levelUP() {
      PlayerData.Current.SkillPoint++;
      this.uiLevelUP.show();
      PlayerData.update();
   }

   // weapons
   public virtual void swapWeapon() {
      (this.Weapon as Gun).reloadCancel();
      // equipWeapon makes SecondWeapon the main weapon, and the old main weapon goes to the second
      // slot. The current Gun's reload is cancelled first.
      Item.Weapon temp = this.MainWeapon;
      this.equipWeapon(this.SecondWeapon);
      this.SecondWeapon = temp;
   }

   public virtual void equipWeapon(Item.Weapon type) {
      // Equipping the current main weapon does nothing. The main slot is updated even when the
      // weapon is not owned, but the model is only replaced when PlayerData reports it as owned.
      // In that case the old first child of weaponParent is destroyed and Weapons/<type> from
      // Resources is placed at the parent's origin.
      if (this.MainWeapon != type) {
         this.MainWeapon = type;
         PlayerDefaultData.Weapon weapon = PlayerData.Current.getWeapon(type);
         if (weapon != null && weapon.Have) {
            Destroy(this.weaponParent.transform.GetChild(0).gameObject);
            GameObject weaponObject = Instantiate(Resources.Load("Weapons/" + type.ToString(), typeof(GameObject))) as GameObject;
            weaponObject.transform.parent = this.weaponParent.transform;
            weaponObject.transform.localPosition = Vector3.zero;
            weaponObject.transform.localEulerAngles = Vector3.zero;
            weaponTransform = weaponObject.transform;
            this.weapon = weaponObject.GetComponent(typeof(IWeapon)) as IWeapon;
         }
      }
   }
}
