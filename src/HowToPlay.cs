/*
 * Draws the how-to-play screen's one button back to the Menu scene, sized from the screen and
 * placed above the bottom letterbox bar MainCameraScript reports.
 */
using UnityEngine;

public class HowToPlay : MonoBehaviour {

	private float blackBoxHeight;
	private float blackBoxWidth;
	
	private float widthButton = Screen.width * 0.2f;
	private float heightButton = Screen.height * 0.05f;
	
	int menuIndex;
	string[] menuOptions = new string[] {"Return to menu"};
	
	bool lockAxisUp;
	bool lockAxisDown;
	
	public GUISkin styl;
	bool switchController = true;
	bool isExit;
	bool oneSelect = true;
	
	void Start () {
		// Reads bar sizes here in Start, after MainCameraScript has computed them in its Awake.
		MainCameraScript cameraScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainCameraScript>();
		blackBoxHeight = cameraScript.heightBlackBox;
		blackBoxWidth = cameraScript.widthBlackBox;
	}	
	
	void Update () {
	}
	
	void OnGUI(){
		GUI.skin = styl;
		float sizeButton = Screen.width/1680f*25f;
		float sizeTitle = Screen.width/1680f*30f;
		
		styl.box.fontSize = (int)sizeTitle;
		// Each font size is its 1680-pixel value times screen width over 1680, truncated to an
		// int.
		styl.label.fontSize = (int)(Screen.width/1680f*45f);
		styl.button.fontSize = (int)sizeButton;
		
		MenuKeys();
	}
	
	void MenuKeys(){
		// Button bottom edge sits 10 pixels above the bottom bar, horizontally centred.
		Rect position = new Rect(Screen.width/2 - widthButton/2,Screen.height - blackBoxHeight - heightButton - 10,widthButton,heightButton);		
		if(GUI.Button(position, menuOptions[0])){
			Application.LoadLevel("Menu");
		}
	}
}
