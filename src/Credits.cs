/*
 * Draws the credits screen's single button, which loads the Menu scene, sized from the screen and
 * placed above the bottom letterbox bar measured by MainCameraScript.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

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
		MainCameraScript cameraScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MainCameraScript>();
		blackBoxHeight = cameraScript.heightBlackBox;
		blackBoxWidth = cameraScript.widthBlackBox;
	}	

	void Update () {
	}

	void OnGUI(){
		GUI.skin = styl;
		// Font sizes scale from a 1680-pixel-wide reference: at 840 wide the button font is
		// (int)12.5 = 12.
		float sizeButton = Screen.width/1680f*25f;
		float sizeTitle = Screen.width/1680f*30f;
		
		styl.box.fontSize = (int)sizeTitle;
		styl.label.fontSize = (int)(Screen.width/1680f*45f);
		styl.button.fontSize = (int)sizeButton;
		
		MenuKeys();
	}
	
	void MenuKeys(){
		// Centred horizontally, 10 pixels above the bottom bar: at 1080 high with no bar,
		// heightButton is 54 and y is 1016.
		Rect position = new Rect(Screen.width/2 - widthButton/2,Screen.height - blackBoxHeight - heightButton - 10,widthButton,heightButton);		
		if(GUI.Button(position, menuOptions[0])){
			Application.LoadLevel("Menu");
		}
	}
}
