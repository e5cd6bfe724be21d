using UnityEngine;

public class NitroBackground : MonoBehaviour
{
    Material material;

	// Use this for initialization
	void Start ()
	{
        material = gameObject.renderer.material;
	}
	
	// Update is called once per frame
	void Update ()
	{
        // The texture scrolls 0.2 on the y axis every frame and wraps at 1, so it cycles every 5
        // frames whatever the frame rate.
        Vector2 offset = material.mainTextureOffset;

        offset.y += 0.2f;

        if (offset.y >= 1.0f) { offset.y = 0.0f; }

        material.mainTextureOffset = offset;
	}
}
