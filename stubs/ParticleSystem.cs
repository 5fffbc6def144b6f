// Stand-in for Unity's ParticleSystem (not Unity, and drawn nowhere).
namespace UnityEngine;

public class ParticleSystem : Playback {
}
