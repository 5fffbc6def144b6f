// Stand-in for Unity's AudioSource (not Unity, and silent).
namespace UnityEngine;

public class AudioSource : Playback {
}
