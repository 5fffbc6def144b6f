/*
 * Shifts each background layer against the player's x, dividing by 5, 10, 15 and so on by index:
 * at player x 100, layer 0 sits at -20 and layer 1 at -10.
 */
using UnityEngine;

public class ParallaxBackground : MonoBehaviour {

   public GameObject[] lists;

   // Use this for initialization
   void Start () {
	
   }
	
   // Update is called once per frame
   void Update () {
      if (GameMap.Player == null) {
         return;
      }
      for (int i = 0; i < this.lists.Length; i++) {
         this.lists[i].transform.localPosition = new Vector3(-GameMap.Player.transform.position.x / (5+i*5),
                                                             lists[i].transform.localPosition.y, 0);
      }
   }
}
