/*
 * Letterboxes or pillarboxes the camera to 16:9 in Awake and publishes the bar sizes in pixels for
 * GUI scripts that read them in Start.
 */
using UnityEngine;

public class MainCameraScript : MonoBehaviour {

	public float heightBlackBox;
	public float widthBlackBox;
	
	void Awake () {
		float targetaspect = 16.0f / 9.0f;
		float windowaspect = (float)Screen.width / Screen.height;
		float scaleheight = windowaspect / targetaspect;
		Camera camera = GetComponent<Camera>();
		
		// if scaled height is less than current height, add letterbox
		if (scaleheight < 1.0f)
		{  
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			// At 1920x1200, scaleheight is 0.9, so the view is 0.9 high, offset 0.05 from the
			// bottom, and bars are 60 pixels.
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		}
		else // add pillarbox
		{
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;

			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			camera.rect = rect;
		}

		heightBlackBox = (Screen.height - camera.pixelHeight)/2;
		widthBlackBox = (Screen.width - camera.pixelWidth)/2;
	}
}
