/*
 * Spins its transform around the local z axis by speed degrees per second each frame.
 */
using UnityEngine;

public class AutoRotation : MonoBehaviour 
{
	public float speed = 1f;
	
	private Transform myTransform;

	private void Awake() 
	{
		myTransform = transform;
	}

	private void Update()
	{
		Vector3 ea = myTransform.localEulerAngles;
		ea.z += Time.deltaTime * speed;
		myTransform.localEulerAngles = ea;
	}
}
