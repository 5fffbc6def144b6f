// Stand-in for 2D Toolkit's tk2dSpriteAnimator (not 2D Toolkit): a field type only.
public class tk2dSpriteAnimator : UnityEngine.MonoBehaviour {
}
