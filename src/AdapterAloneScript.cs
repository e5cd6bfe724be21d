/*
 * On Start, scales local x and y by Constant.ratioWidth and ratioHeight, keeping z.
 */
using UnityEngine;

public class AdapterAloneScript : MonoBehaviour
{
	void Start()
	{
		Vector3 pos = this.transform.localPosition;
		this.transform.localPosition = new Vector3(pos.x * Constant.ratioWidth, pos.y * Constant.ratioHeight, pos.z);
	}

	void Update()
	{
	}
}
