// Stand-in for LeanTween's LeanTweenType (not LeanTween).
/// <summary>
/// Each ease out is 1 - (1 - t)^n; the value is that power.
/// </summary>
public enum LeanTweenType {
   linear = 1, easeOutQuad = 2, easeOutQuart = 4
}
