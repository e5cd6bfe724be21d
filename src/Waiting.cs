/*
 * Spins its object about the local z axis at rate degrees per second.
 */
using UnityEngine;

public class Waiting : MonoBehaviour
{
	private Transform myTrans;

	public float rate = 60f;

	private void Start()
	{
		myTrans = base.transform;
	}

	private void Update()
	{
		base.transform.Rotate(0f, 0f, rate * Time.deltaTime);
	}
}
