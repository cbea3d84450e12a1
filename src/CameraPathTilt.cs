/*
 * Adds a tilt value, 60 by default, to a camera path point.
 */
using UnityEngine;

public class CameraPathTilt : CameraPathPoint {

	public float tilt = 60.0f;
	
}
