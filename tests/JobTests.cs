/*
 * Drives the player, weapons, spawner, parallax and particle pool through frames of 0.02 s and
 * asserts on the resulting state. xUnit makes a new instance per fact, so the player field gives
 * each test a fresh archer scene; gunner() swaps in a gunner. Parallel runs are off because
 * GameMap, PlayerData and Engine are static and shared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs, each run through the start's scene.
/// </summary>
public class JobTests {
   private Player player = SceneBuilder.build(Player.Type.Archer);

   private void gunner() => player = SceneBuilder.build(Player.Type.Gunner);

   /// <summary>
   /// Each value lasts one run step, so keys(k, true, false) is a one-frame tap then a release.
   /// </summary>
   private static void keys(KeyCode key, params bool[] presses) {
      foreach (bool pressed in presses) {
         Engine.key(key, pressed);
         Engine.run(1);
      }
   }

   /// <summary>
   /// Hidden popups are skipped; no match gives null.
   /// </summary>
   private static GameObject popup(string name) => SceneBuilder.popups.Find(popup => popup.name == name && popup.activeSelf);

   [Fact]
   public void legsShowOnePoseForEachState() {
      LegsStatus legs = player.bodies[0].GetComponent<LegsStatus>();
      legs.setStatus(Player.Status.RUN);
      Assert.True(legs.runAnimation.activeSelf && !legs.front.activeSelf && !legs.back.activeSelf && !legs.Jump.activeSelf);
      Assert.Equal(("run", true), (legs.animation.AnimationName, legs.animation.loop));
      legs.setStatus(Player.Status.JUMP);
      Assert.True(legs.Jump.activeSelf && !legs.runAnimation.activeSelf && !legs.front.activeSelf);
      legs.setStatus(Player.Status.IDLE);
      Assert.True(legs.front.activeSelf && legs.back.activeSelf && !legs.runAnimation.activeSelf && !legs.Jump.activeSelf);
   }

   [Fact]
   public void arrowsMoveAndTurnThePlayerWithRunLegsAndWalkSound() {
      // The fall test is grounded by frame 46, so this starts standing.
      Engine.run(50);
      keys(KeyCode.RightArrow, true);
      Engine.run(10);
      // One press frame plus ten held puts the player at x = 2.
      Assert.Equal(2f, player.transform.position.x, 3);
      Assert.True(player.bodies[0].GetComponent<LegsStatus>().runAnimation.activeSelf && player.walkAudio.isPlaying);
      keys(KeyCode.RightArrow, false);
      keys(KeyCode.LeftArrow, true, false);
      // Transform keeps angles in 0..360, so facing left reads 180.
      Assert.Equal(180, player.transform.localEulerAngles.y);
      Engine.run(1);
      Assert.Equal(Player.Status.IDLE, player.status);
      Assert.False(player.walkAudio.isPlaying);
   }

   [Fact]
   public void fallsNoFasterThan23ThenLandsAndSticks() {
      // At 26 frames (0.52 s) the fall speed sits at its -23 cap while still airborne; by 46 it
      // rests exactly at GROUND.
      Engine.run(26);
      Assert.Equal((-23f, false), (player.velocityY, player.IsGround));
      Engine.run(20);
      Assert.True(player.IsGround);
      Assert.Equal(SceneBuilder.GROUND, player.transform.position.y);
   }

   [Fact]
   public void aQuickDoubleTapJumpsTiltedAndLandingClearsTheTilt() {
      Engine.run(50);
      keys(KeyCode.LeftArrow, true, false);
      Engine.run(25);
      // Left presses 27 frames (0.54 s) apart do not jump; the right ones 2 frames apart do,
      // tilting to 320, which is -40 wrapped.
      keys(KeyCode.LeftArrow, true, false);
      Assert.True(player.IsGround);
      keys(KeyCode.RightArrow, true, false, true, false);
      Assert.False(player.IsGround);
      Assert.True(player.jumpAudio.isPlaying && player.bodies[0].GetComponent<LegsStatus>().Jump.activeSelf);
      Assert.Equal(320, player.topAngleObject.transform.localEulerAngles.z);
      Engine.run(60);
      Assert.True(player.IsGround);
      Assert.Equal(0, player.topAngleObject.transform.localEulerAngles.z);
   }

   [Fact]
   public void healsMaxHpTimesRecorveryEveryHalfSecondUpToMax() {
      player.HP = 50;
      // 26 frames is 0.52 s, one half-second tick: 50 becomes 52 and the bar 0.52; from 99 the
      // gain caps at 100.
      Engine.run(26);
      Assert.Equal(52, player.HP);
      Assert.Equal(0.52f, player.HPBar.sprite.scale.x, 3);
      player.HP = 99;
      Engine.run(26);
      Assert.Equal(100, player.HP);
   }

   [Fact]
   public void aMonsterPartHitsThePlayerUnlessTheArcherDodges() {
      Engine.key(KeyCode.RightArrow, true);
      // Stops at the first frame HP changes, so one hit is counted.
      for (int i = 0; i < 100 && player.HP == 100; i++) Engine.run(1);
      Assert.Equal(0, (100 - player.HP) % 10);
      Assert.True(AudioManager.instance.argh.isPlaying);
      Assert.Equal(player.HP / 100f, player.HPBar.sprite.scale.x, 3);
      player = SceneBuilder.build(Player.Type.Archer);
      PlayerData.Archer.Dodge = true;
      Engine.key(KeyCode.RightArrow, true);
      Engine.run(100);
      Assert.Equal(100, player.HP);
      Assert.NotNull(popup("Dodge"));
   }

   [Fact]
   public void deathSpendsAHeartAfter2Point5SecondsOrEndsTheGame() {
      PlayerData.Current.Heart = 1;
      player.Weapon.CurBullet = 1;
      player.damaged(1000);
      // The second lethal hit while dead costs no extra heart.
      player.damaged(1000);
      Assert.True(AudioManager.instance.death.isPlaying);
      // 124 frames is 2.48 s; the 125th reaches 2.5 s and revives.
      Engine.run(124);
      Assert.Equal(1, PlayerData.Current.Heart);
      Engine.run(1);
      Assert.Equal((0, 100), (PlayerData.Current.Heart, player.HP));
      Assert.Equal(player.Weapon.MaxBullet, player.Weapon.CurBullet);
      Assert.NotNull(popup("Revival"));
      Assert.False(GameMap.IsPause);
      player.damaged(1000);
      Engine.run(125);
      Assert.True(GameMap.IsPause);
   }

   [Fact]
   public void equipsOwnedWeaponsBySwapOrSetter() {
      IWeapon bow = player.Weapon;
      player.equipWeapon(Item.Weapon.Pistol);
      Assert.Same(bow, player.Weapon);
      player.swapWeapon();
      Engine.run(1);
      // After one frame the swap gives a crossbow in hand, the pistol second, and one object under
      // weaponParent.
      Assert.Equal((Item.Weapon.Crossbow, Item.Weapon.Pistol), (player.Weapon.Type, player.SecondWeapon));
      Assert.Equal(1, player.weaponParent.transform.childCount);
      player.MainWeapon = Item.Weapon.Pistol;
      player.Weapon = bow;
      Assert.Equal(Item.Weapon.Bow, player.Weapon.Type);
   }

   [Fact]
   public void anEmptyGunReloadsUnlessTheGunnerSwaps() {
      gunner();
      IWeapon pistol = player.Weapon;
      // One shot returns 1 and leaves 9; 51 frames (1.02 s) after emptying it refills to 10.
      Assert.Equal((1f, 9), (pistol.shot(0, 0), pistol.CurBullet));
      while (pistol.IsAttackable) pistol.shot(0, 0);
      Engine.run(51);
      Assert.Equal(10, pistol.CurBullet);
      player.SecondWeapon = Item.Weapon.Bow;
      while (pistol.IsAttackable) pistol.shot(0, 0);
      // Holstered as it empties, it stays at 0: no reload while away.
      player.swapWeapon();
      Engine.run(50);
      Assert.Equal(0, pistol.CurBullet);
   }

   [Fact]
   public void aimTurnsTheWeaponAndMirrorsItOutsideMinus80To90() {
      player.LookAt = 45;
      Assert.Equal(44, player.WeaponTransform.rotation.eulerAngles.z, 3);
      Assert.True(player.Weapon.getLookAtDir(0).x > 0);
      player.LookAt = 120;
      // At 45 the angle reads 44; past 90 it flips to y = 180 and z = 180 - 120 - 1 = 59, the same
      // one-degree drop.
      Assert.Equal(new Vector3(0, 180, 59), player.WeaponTransform.rotation.eulerAngles);
      Assert.True(player.Weapon.getLookAtDir(0).x < 0);
   }

   [Fact]
   public void theArcherDrawsThenShootsOneArrowWithRecoilAndShake() {
      Vector3 camera = Camera.mainCamera.transform.position;
      // The second attack a frame later shoots: one arrow spent, camera shaken, recoil gone ten
      // frames after.
      player.attack(0, 0);
      Engine.run(1);
      player.attack(0, 0);
      Engine.run(5);
      Assert.Equal(9, player.Weapon.CurBullet);
      Assert.NotEqual(camera, Camera.mainCamera.transform.position);
      Assert.NotEqual(Vector3.zero, player.topMoveObject.transform.localPosition);
      Engine.run(10);
      Assert.Equal(Vector3.zero, player.topMoveObject.transform.localPosition);
      player.Weapon.CurBullet = 0;
      player.attack(0, 0);
      // Empty, attack still sets the under arm to x = -0.064 at once.
      Assert.Equal(-0.064f, ((PlayerArcher)player).underArm.transform.localPosition.x);
   }

   [Fact]
   public void levelUpStoresASkillPointAndShowsThePopup() {
      int points = PlayerData.Current.SkillPoint;
      player.levelUP();
      Assert.NotNull(popup("LevelUP"));
      // Reloading shows the point was saved, not just set in memory.
      PlayerData.load(Player.Type.Archer);
      Assert.Equal(points + 1, PlayerData.Current.SkillPoint);
   }

   [Fact]
   public void theSpawnerHandsOutTheMapsListUnlessPaused() {
      GameMap.IsPause = true;
      int count = GameMap.MonsterCount;
      Engine.run(100);
      Assert.Equal(count, GameMap.MonsterCount);
      GameMap.IsPause = false;
      Engine.run(300);
      // 300 frames (6 s) unpaused release bonuses 0, 1, 2 in order at SPAWNER_X, emptying the
      // list.
      Assert.Equal(new[] {0f, 1f, 2f}, SceneBuilder.monsters().Select(monster => monster.BonusStatus));
      Assert.All(SceneBuilder.monsters(), monster => Assert.Equal(SceneBuilder.SPAWNER_X, monster.transform.position.x));
      Assert.Null(GameMap.popMonster());
   }

   [Fact]
   public void monstersTurnToThePlayerAtMostEvery015Seconds() {
      Engine.run(50);
      MonsterLookAtPlayer monster = SceneBuilder.monsters()[0].GetComponent<MonsterLookAtPlayer>();
      player.transform.position = new Vector3(20, SceneBuilder.GROUND);
      monster.Enable = true;
      Engine.run(1);
      Assert.Equal(180, monster.transform.localEulerAngles.y);
      player.transform.position = new Vector3(0, SceneBuilder.GROUND);
      // Six frames (0.12 s) after turning it still faces 180; by eight (0.16 s) it turns back.
      Engine.run(6);
      Assert.Equal(180, monster.transform.localEulerAngles.y);
      Engine.run(2);
      Assert.Equal(0, monster.transform.localEulerAngles.y);
   }

   [Fact]
   public void parallaxLayerIsAtMinusXOver5Plus5I() {
      player.transform.position = new Vector3(30, 0);
      Engine.run(1);
      // -30 / 5 = -6 and -30 / 10 = -3: layer i is at -x / (5 + 5i).
      Assert.Equal((-6f, -3f), (SceneBuilder.parallax[0].transform.localPosition.x, SceneBuilder.parallax[1].transform.localPosition.x));
   }

   [Fact]
   public void particlePoolReusesAnIdleSystemOfTheSameEffect() {
      ParticleSystem spark = ParticlePool.obtain("Spark");
      spark.Play();
      Assert.NotSame(spark, ParticlePool.obtain("Spark"));
      // 60 frames is 1.2 s, past a Playback's 1 s duration, so the spark is idle and only Spark
      // reclaims it.
      Engine.run(60);
      Assert.NotSame(spark, ParticlePool.obtain("Smoke"));
      Assert.Same(spark, ParticlePool.obtain("Spark"));
   }
}
