using UnityEngine;

public class ReloadBar : MonoBehaviour {
}
