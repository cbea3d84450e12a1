// Stand-in for the camera-path asset, not the asset itself: its animator, a component with the
// settings that CameraController sets, and its path point, a component to derive from. It moves no
// camera; there is no path maths.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
	public enum animationModes
	{
		once, loop
	}

	public bool playOnStart;
	public animationModes animationMode;
}

public class CameraPathPoint : MonoBehaviour
{
}
