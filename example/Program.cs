using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the scene with the character named on the command line (archer or gunner)
/// and runs it from commands typed one a line, printing the state after each.
/// </summary>
public static class Program {
   /// <summary>
   /// Printed after any line that is empty, names no command, or fails.
   /// </summary>
   private const string USAGE = "commands: right | -right | left | -left | wait N | attack | aim DEGREES | swap | levelup | dodge | pause | skip | effect NAME";

   /// <summary>
   /// Names the four sounds in the order they are listed in state(), so index i names the i-th
   /// source.
   /// </summary>
   private static readonly string[] SOUNDS = {"walk", "jump", "argh", "death"};

   public static void Main(string[] args) {
      Player player = SceneBuilder.build(args.Length > 0 && args[0] == "gunner" ? Player.Type.Gunner : Player.Type.Archer);
      Console.WriteLine(state(player));
      string line;
      while ((line = Console.ReadLine()) != null) {
         // Runs of spaces give no empty words. A blank line gives no words at all and so falls
         // through to the usage text.
         string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
         try {
            // A command without an argument gets "", so "wait" or "aim" alone fails to parse and
            // prints "cannot".
            if (words.Length > 0 && run(player, words[0], words.Length > 1 ? words[1] : "")) {
               Console.WriteLine(state(player));
               continue;
            }
         }
         catch (Exception e) when (e is FormatException || e is NullReferenceException) {
            // The line is echoed and then the usage follows, because the continue above was not
            // reached.
            Console.WriteLine("cannot: " + line);
         }
         Console.WriteLine(USAGE);
      }
   }

   /// <summary>
   /// A key press or release runs one frame, so that the frame sees it.
   /// </summary>
   private static bool run(Player player, string command, string arg) {
      switch (command) {
         case "right": case "-right": case "left": case "-left":
            // "right" and "-right" both end in "right". A leading '-' means release, and anything
            // else means press.
            Engine.key(command.EndsWith("right") ? KeyCode.RightArrow : KeyCode.LeftArrow, command[0] != '-');
            Engine.run(1);
            return true;
         // Runs N frames, and N is never checked here.
         case "wait": Engine.run(int.Parse(arg)); return true;
         case "attack": player.attack(0, 0); return true;
         case "aim": player.LookAt = float.Parse(arg, CultureInfo.InvariantCulture); return true;
         case "swap": player.swapWeapon(); return true;
         case "levelup": player.levelUP(); return true;
         case "dodge": PlayerData.Archer.Dodge = !PlayerData.Archer.Dodge; return true;
         case "pause": GameMap.IsPause = !GameMap.IsPause; return true;
         case "skip": GameMap.IsSkipMode = !GameMap.IsSkipMode; return true;
         case "effect": ParticlePool.obtain(arg).Play(); return true;
         default: return false;
      }
   }

   private static string state(Player player) {
      Monster[] monsters = SceneBuilder.monsters();
      // Invariant formatting keeps a dot as the decimal sign whatever the machine's culture. The
      // popup part holds only names and booleans, so it needs none.
      return FormattableString.Invariant($"x={player.transform.position.x:0.00} y={player.transform.position.y:0.00} turn={player.transform.localEulerAngles.y} tilt={player.topAngleObject.transform.localEulerAngles.z} vy={player.velocityY} status={player.status} ground={player.IsGround} hp={player.HP} hearts={PlayerData.Current.Heart} sp={PlayerData.Current.SkillPoint} ") +
         FormattableString.Invariant($"weapon={player.MainWeapon} {player.Weapon.CurBullet}/{player.Weapon.MaxBullet} aim={player.LookAt} monsters={monsters.Length} facing=[{string.Join(",", monsters.Select(m => m.transform.localEulerAngles.y))}] ") +
         FormattableString.Invariant($"parallax={SceneBuilder.parallax[0].transform.localPosition.x:0.00},{SceneBuilder.parallax[1].transform.localPosition.x:0.00} effects={SceneBuilder.effects.Count(e => e.isPlaying)}/{SceneBuilder.effects.Count} ") +
         $"popups=[{string.Join(",", SceneBuilder.popups.Where(popup => popup.activeSelf).Select(popup => popup.name))}] paused={GameMap.IsPause} skip={GameMap.IsSkipMode} sounds=[" +
         string.Join(",", new[] {player.walkAudio, player.jumpAudio, AudioManager.instance.argh, AudioManager.instance.death}.Select((sound, i) => sound.isPlaying ? SOUNDS[i] : null).OfType<string>()) + "]";
   }
}
