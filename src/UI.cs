using UnityEngine;

/// <summary>
/// The game's UI: shows the revival popup.
/// </summary>
public class UI : MonoBehaviour {
   private static UI instance;

   public UIPopup revival;

   void Awake() {
      instance = this;
   }

   public static void showRevival() {
      instance.revival.show();
   }
}
