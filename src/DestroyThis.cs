using UnityEngine;

public class DestroyThis : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object seven seconds after it starts.
		Destroy (gameObject, 7);
	}
}
