/*
 * While shakeTime is positive, each frame moves the camera to a random x and y within
 * shakeIntensity of the origin, keeping camPos.z, and counts the time down. Otherwise it holds the
 * camera at camPos.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public static float shakeTime;
	public static float shakeIntensity;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(shakeTime > 0){
			Vector3 tempPos = Random.insideUnitSphere * shakeIntensity;
			tempPos.z = GameCons.camPos.z;
			transform.position = tempPos;
			shakeTime -= Time.deltaTime;
		}
		else{
			transform.position = GameCons.camPos;
		}
	}

	/// <summary>
	/// Replaces any shake in progress instead of adding to it.
	/// </summary>
	public static void startShake(float timer, float intensity){
		shakeTime = timer;
		shakeIntensity = intensity;
	}
}
