/*
 * Draws one selected sign texture centred just above the bottom letterbox bar; other scripts
 * choose it by index through ViewSign.
 */
using UnityEngine;
using System.Collections.Generic;

public class InterfaceSigns : MonoBehaviour {

	float imageWidth;
	float imageHeight;
	
	float blackBoxHeight;
	float blackBoxWidth;

	int i;

	MainCameraScript cameraScript;
	
	public GUISkin styl;
	public List<Texture2D> signs;
	
	void Start(){
		cameraScript = GetComponent<MainCameraScript>();
		blackBoxHeight = cameraScript.heightBlackBox;
		blackBoxWidth = cameraScript.widthBlackBox;
	}
	
	void Update () {
		// Sizes are fractions of the area inside the bars, recomputed each frame.
		imageWidth = (Screen.width - 2*blackBoxWidth)*0.2857143f;
		imageHeight = (Screen.height - 2*blackBoxHeight)*0.13333334f;
	}
	
	void OnGUI(){
		GUI.skin = styl;
		GUI.Label(new Rect((Screen.width - imageWidth)/2,Screen.height - (imageHeight + blackBoxHeight),imageWidth,imageHeight),signs[i]);
	}

	/// <summary>
	/// number must be a valid index into signs, since OnGUI reads signs[i] every frame.
	/// </summary>
	public void ViewSign(int number){
		i = number;
	}
}
