/// <summary>
/// The level-up popup.
/// </summary>
public class UILevelUP : UIPopup {
}
