using UnityEngine;

/// <summary>
/// Shows cur of max as the width of its sprite.
/// </summary>
public class HPBar : MonoBehaviour {
   public tk2dSprite sprite;

   public void set(int max, int cur) {
      sprite.scale = new Vector3((float)cur / max, sprite.scale.y, sprite.scale.z);
   }
}
