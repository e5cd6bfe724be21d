// Stand-in for Thinksquirrel's CameraShake (camera-shake plug-in): a plain component; nothing here shakes.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
	public class CameraShake : MonoBehaviour { }
}
