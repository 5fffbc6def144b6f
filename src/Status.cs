using UnityEngine;

public abstract class Status : MonoBehaviour, IStatus {
   /// <summary>
   /// Shows the look for the given player state.
   /// </summary>
   public abstract void setStatus(Player.Status status);
}
