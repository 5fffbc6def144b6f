using UnityEngine;
using System.Collections;

/// <summary>
/// A popup that shows for a moment, then hides itself.
/// </summary>
public class UIPopup : MonoBehaviour {
   public float showTime = 1f;
   private IEnumerator hiding;

   public void show() {
      gameObject.SetActive(true);
      StopCoroutine(hiding);
      hiding = hide();
      StartCoroutine(hiding);
   }

   IEnumerator hide() {
      yield return new WaitForSeconds(showTime);
      gameObject.SetActive(false);
   }
}
