/*
 * Removes its GameObject destroyTimer seconds after Start, through a delayed Invoke.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour {

	public float destroyTimer;

	// Use this for initialization
	void Start () {
		Invoke("destroy", destroyTimer);
	}

	void destroy(){
		Destroy (gameObject);
	}
}
