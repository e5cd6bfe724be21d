/*
 * Rocks its transform around Z to show a tilting device. OnEnable starts it at -30 degrees, and
 * each half-second swing adds rotation in proportion to the time elapsed, then reverses direction.
 * It uses realtimeSinceStartup, so it keeps moving when Time.timeScale is 0.
 */
using UnityEngine;

public class GravityInputTip : MonoBehaviour {

	private const float ROTATION_INTERVAL = 0.5f;
	private Transform sensor;
	private float shakeTime;
	private int direction;
	 private float startTime;
	 void Awake()		{
		 sensor = transform;
	}

	void OnEnable(){
		sensor.localEulerAngles = new Vector3(0, 0, -30);
		shakeTime = 0;
		direction = 1;
	    startTime = Time.realtimeSinceStartup;
	}

	void Update(){
		float time = Time.realtimeSinceStartup - startTime;
		Debug.Log("shakeTime:"+ time);
		if(time > ROTATION_INTERVAL){
			// Reverses direction every half second and starts the next swing's clock.
			time = shakeTime = 0;
			startTime = Time.realtimeSinceStartup;
			direction = -direction;
		}
		else{
			// Rotates by this frame's share of a 60-degree swing. For example, going from 0.1 s to
			// 0.25 s adds 0.15/0.5*60 = 18 degrees. The frame that crosses 0.5 s adds nothing, so
			// a swing can fall slightly short of 60.
			sensor.Rotate(0, 0, direction * (time - shakeTime) / ROTATION_INTERVAL * 60);
			shakeTime = time;
		}
	}
}
