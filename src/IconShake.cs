using UnityEngine;

/// <summary>
/// Shakes a variants icon when the cursor lands on it: for GameCons.shakeTime the icon jitters
/// around its place, then rests where it was.
/// </summary>
public class IconShake : MonoBehaviour {

	public float shakeIntensity = 0.5f;
	private float shakeTime;
	private Vector3 restPos;

	// Use this for initialization
	void Start () {
		restPos = transform.position;
	}

	// Update is called once per frame
	void Update () {
		if(shakeTime > 0){
			Vector3 tempPos = restPos + Random.insideUnitSphere * shakeIntensity;
			tempPos.z = restPos.z;
			transform.position = tempPos;
			shakeTime -= Time.deltaTime;
		}
		else{
			transform.position = restPos;
		}
	}

	void startShake(){
		shakeTime = GameCons.shakeTime;
	}
}
