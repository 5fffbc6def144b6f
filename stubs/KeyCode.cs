// Stand-in for Unity's KeyCode (not Unity).
namespace UnityEngine;

public enum KeyCode {
   RightArrow, LeftArrow
}
