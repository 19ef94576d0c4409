using UnityEngine;

public class AutoDestroyObject : MonoBehaviour {

	public float timeAlive;

	// Use this for initialization
	void Start () {
		// Destroys this object timeAlive seconds after Start; 0 destroys it at the end of the
		// current frame.
		Destroy (this.gameObject,timeAlive);
	}
}
