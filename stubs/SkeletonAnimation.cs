// Stand-in for Spine's SkeletonAnimation (not Spine, and drawn nowhere).
public class SkeletonAnimation : UnityEngine.MonoBehaviour {
   public string AnimationName;
   public bool loop;
}
