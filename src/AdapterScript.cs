/*
 * On Start, sets this object's camera aspect to 16:9.
 */
using UnityEngine;

public class AdapterScript : MonoBehaviour
{
	void Start()
	{
        this.camera.aspect = 1.777778f;
	}

	void Update()
	{
	
	}
}
