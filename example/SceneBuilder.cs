using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for the scripts: registers the prefabs that they load and builds the
/// scene that they expect. Art is blank: the objects have no pictures.
/// </summary>
public static class SceneBuilder {
   /// <summary>
   /// The top of the ground, which is on the map's layer 11.
   /// </summary>
   public const float GROUND = -10f;
   /// <summary>
   /// Monsters appear at this x, standing on the ground. The spawner test checks every monster's x
   /// against it.
   /// </summary>
   public const float SPAWNER_X = 12f;

   /// <summary>
   /// Filled by popup() and by the effect prefabs as they are made. Each build clears them.
   /// </summary>
   public static List<GameObject> popups = new List<GameObject>();
   public static List<ParticleSystem> effects = new List<ParticleSystem>();
   public static GameObject[] parallax;

   /// <summary>
   /// Builds the scene with the character of this type, obtained through ObjectPool, and runs its
   /// first frame.
   /// </summary>
   public static Player build(Player.Type type) {
      // Everything is cleared first, so a second build, as each test makes, starts from an empty
      // scene.
      Engine.clear();
      popups.Clear();
      effects.Clear();
      PlayerData.load(type);
      registerPrefabs();

      GameMap map = obj("Map").AddComponent<GameMap>();
      // The spawner test expects three monsters with statuses 0, 1 and 2 in this order, so the
      // NONE entry yields none.
      map.monsters.AddRange(new[] {
         new MonsterEnum {kind = MonsterEnum.MonsterKind.Slime, status = 0},
         new MonsterEnum {kind = MonsterEnum.MonsterKind.Slime, status = 1},
         new MonsterEnum {kind = MonsterEnum.MonsterKind.NONE},
         new MonsterEnum {kind = MonsterEnum.MonsterKind.Slime, status = 2},
      });
      // The box is centred at GROUND - 0.5 with a height of 1, so its top is at GROUND: -10.5 +
      // 0.5 = -10.
      GameObject ground = obj("Ground", map.transform, 0, GROUND - 0.5f);
      ground.layer = 11;
      // 1000 wide, so it spans x from -500 to 500.
      box(ground, 1000, 1, false);
      obj("MonsterPop", map.transform, SPAWNER_X, GROUND).AddComponent<MonsterPop>();

      GameObject camera = obj("Camera");
      camera.AddComponent<Camera>();
      camera.AddComponent<SmoothFollow2D>();
      AudioManager audio = obj("Audio").AddComponent<AudioManager>();
      // Two separate sources on one object, so death and argh can play and be checked apart.
      audio.death = audio.gameObject.AddComponent<AudioSource>();
      audio.argh = audio.gameObject.AddComponent<AudioSource>();
      obj("UI").AddComponent<UI>().revival = popup<UIPopup>("Revival");
      obj("ParticlePool").AddComponent<ParticlePool>();
      GameObject background = obj("Background");
      // Layer i is parallax[i], and state() prints both of them.
      parallax = new[] {obj("Layer0", background.transform), obj("Layer1", background.transform)};
      background.AddComponent<ParallaxBackground>().lists = parallax;

      // The key is the type's name, matching the prefabs registered for Archer and Gunner.
      Player player = ObjectPool.Obtain(type.ToString()).GetComponent<Player>();
      player.uiLevelUP = popup<UILevelUP>("LevelUP");
      Engine.run(1);
      return player;
   }

   /// <summary>
   /// The monsters under the map.
   /// </summary>
   public static Monster[] monsters() {
      Transform map = GameMap.instance.transform;
      // Children without a Monster, such as the ground and the spawner, are left out.
      return Enumerable.Range(0, map.childCount).Select(i => map.GetChild(i).GetComponent<Monster>()).Where(monster => monster != null).ToArray();
   }

   private static void registerPrefabs() {
      // One prefab per Weapon value under "Weapons/<name>", the key player() loads.
      foreach (Item.Weapon weapon in System.Enum.GetValues<Item.Weapon>()) {
         // A foreach variable is fresh in each pass, so each factory makes its own weapon.
         Resources.add("Weapons/" + weapon, () => {
            Gun gun = obj(weapon.ToString()).AddComponent<Gun>();
            gun.type = weapon;
            return gun.gameObject;
         });
      }
      Resources.add(Player.Type.Archer.ToString(), () => player(Player.Type.Archer));
      Resources.add(Player.Type.Gunner.ToString(), () => player(Player.Type.Gunner));
      Resources.add(MonsterEnum.MonsterKind.Slime.ToString(), () => {
         // The body sits 0.5 up with a height of 1, so it spans GROUND to GROUND + 1 and stands on
         // the ground.
         GameObject monster = obj("Slime", null, 0, GROUND);
         monster.AddComponent<MonsterLookAtPlayer>();
         GameObject part = obj("Body", monster.transform, 0, 0.5f);
         box(part, 1, 1, true);
         // The trigger part reports hits to the Monster on the root object.
         part.AddComponent<MonsterOnCollisionPlayer>().monster = monster.AddComponent<Monster>();
         return monster;
      });
      Resources.add("Dodge", () => popup<UIDodge>("Dodge").gameObject);
      foreach (string name in new[] {"Spark", "Smoke"}) {
         Resources.add("Effects/" + name, () => {
            // Added to effects when made, so state() and the tests can count every system.
            ParticleSystem effect = obj(name).AddComponent<ParticleSystem>();
            effects.Add(effect);
            return effect.gameObject;
         });
      }
   }

   private static GameObject player(Player.Type type) {
      GameObject root = obj(type.ToString());
      root.AddComponent<Rigidbody2D>();
      box(root, 1, 0.2f, false);
      // Only the archer gets PlayerArcher, which the tests cast to.
      Player player = type == Player.Type.Archer ? root.AddComponent<PlayerArcher>() : root.AddComponent<Player>();
      player.type = type;
      // Each object is made under the one before, so the order must stay.
      player.body = obj("Body", root.transform);
      player.topAngleObject = obj("TopAngle", player.body.transform);
      player.topMoveObject = obj("TopMove", player.topAngleObject.transform);
      player.armsObject = obj("Arms", player.topMoveObject.transform);
      player.armsChildObject = obj("ArmsChild", player.armsObject.transform);
      player.weaponParent = obj("WeaponParent", player.armsChildObject.transform);
      // Only the first weapon is built and put under WeaponParent. The second is only named.
      Item.Weapon[] weapons = type == Player.Type.Archer ? PlayerDefaultData.ArcherWeapons : PlayerDefaultData.GunnerWeapons;
      ((GameObject)Object.Instantiate(Resources.Load("Weapons/" + weapons[0], typeof(GameObject)))).transform.parent = player.weaponParent.transform;
      player.MainWeapon = weapons[0];
      player.SecondWeapon = weapons[1];

      LegsStatus legs = obj("Legs", player.body.transform).AddComponent<LegsStatus>();
      legs.front = obj("Front", legs.transform);
      legs.back = obj("Back", legs.transform);
      legs.Jump = obj("Jump", legs.transform);
      legs.runAnimation = obj("Run", legs.transform);
      legs.animation = legs.runAnimation.AddComponent<SkeletonAnimation>();
      // The legs are bodies[0], which the tests read.
      player.bodies = new[] {legs.gameObject};

      GameObject bar = obj("HPBar", root.transform);
      player.HPBar = bar.AddComponent<HPBar>();
      player.HPBar.sprite = bar.AddComponent<tk2dSprite>();
      player.walkAudio = root.AddComponent<AudioSource>();
      player.jumpAudio = root.AddComponent<AudioSource>();

      if (player is PlayerArcher archer) {
         archer.underArm = obj("UnderArm", player.armsChildObject.transform);
         archer.shotHand = obj("ShotHand", player.armsChildObject.transform).transform;
         archer.topLine = obj("TopLine", player.armsChildObject.transform).transform;
         archer.bottomLine = obj("BottomLine", player.armsChildObject.transform).transform;
      }
      return root;
   }

   private static T popup<T>(string name) where T : UIPopup, new() {
      GameObject popup = obj(name);
      // Popups start hidden. The tests count one as shown only while it is active.
      popup.SetActive(false);
      popups.Add(popup);
      return popup.AddComponent<T>();
   }

   private static void box(GameObject obj, float width, float height, bool isTrigger) {
      Collider2D collider = obj.AddComponent<Collider2D>();
      collider.size = new Vector2(width, height);
      collider.isTrigger = isTrigger;
   }

   private static GameObject obj(string name, Transform parent = null, float x = 0, float y = 0) {
      GameObject obj = new GameObject(name);
      // The parent is set before the position, so x and y are local to the parent.
      obj.transform.parent = parent;
      obj.transform.localPosition = new Vector3(x, y);
      return obj;
   }
}
