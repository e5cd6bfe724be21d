/*
 * Registers the library CameraShake under its own component menu entry.
 */
using ThinksquirrelSoftware.Utilities;
using UnityEngine;

[AddComponentMenu("Utilities/Camera Shake")]
public class _CameraShake:CameraShake 
{
}
