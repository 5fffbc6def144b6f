// Stand-in for Unity's HideInInspector (not Unity).
namespace UnityEngine;

public class HideInInspector : System.Attribute {
}
