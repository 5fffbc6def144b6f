using UnityEngine;

/// <summary>
/// The game's sounds.
/// </summary>
public class AudioManager : MonoBehaviour {
   public static AudioManager instance;

   public AudioSource death;
   public AudioSource argh;

   void Awake() {
      instance = this;
   }
}
