// Stand-in for 2D Toolkit's tk2dSprite (not 2D Toolkit, and drawn nowhere).
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
   public Color color;
   public Vector3 scale = new Vector3(1, 1, 1);
}
