using UnityEngine;

/// <summary>
/// Empty component that carries no behaviour.
/// </summary>
public class PhysicsObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
