/// <summary>
/// The popup of a dodged hit; hidden, it goes back to ObjectPool.
/// </summary>
public class UIDodge : UIPopup {
}
