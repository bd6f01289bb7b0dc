using UnityEngine;

public class DestroyThisObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object four seconds after it starts.
		Destroy (gameObject, 4);
	}
	
}
