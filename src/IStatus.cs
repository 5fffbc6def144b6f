/// <summary>
/// A body part that shows the player's state.
/// </summary>
public interface IStatus {
   void setStatus(Player.Status status);
}
