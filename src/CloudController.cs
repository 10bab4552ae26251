using UnityEngine;

public class CloudController : MonoBehaviour {

	public float scrollingSpeed;
	private float pos;
	
	// Use this for initialization
	void Start () {
		// Random starting offset in 0.00 to 0.99 so several clouds do not scroll in step.
		pos = Random.Range(0, 100) / 100.0f;	
	}
	
	// Update is called once per frame
	void Update () {
		pos += Time.deltaTime * scrollingSpeed;
		// Wraps the offset back into 0 to 1, which works because the texture offset repeats every
		// 1 unit.
		if(pos > 1){
			pos--;
		}
		
		renderer.material.mainTextureOffset = new Vector2(pos, 0f);
	}
}
