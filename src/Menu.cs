/*
 * Draws the main menu: a title and four stacked buttons that load Scena1, HowToPlay or Credits, or
 * quit. Layout uses screen size and the top bar from MainCameraScript; fonts scale from a
 * 1680-pixel-wide reference.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	private float blackBoxHeight;
	private float blackBoxWidth;

	private float widthButton = Screen.width * 0.2f;
	private float heightButton = Screen.height * 0.05f;

	int menuIndex;
	string[] menuOptions = new string[] {"Start the game", "How to play", "Credits", "Exit"};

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
		float sizeButton = Screen.width/1680f*25f;
		float sizeTitle = Screen.width/1680f*30f;
		
		styl.box.fontSize = (int)sizeTitle;
		styl.label.fontSize = (int)(Screen.width/1680f*45f);
		styl.button.fontSize = (int)sizeButton;

		// Title box is 80% of screen width, centred, 10 pixels below the top bar.
		GUI.Label(new Rect(Screen.width/2 - Screen.width*0.8f/2,blackBoxHeight + 10,Screen.width*0.8f,Screen.height*0.8f),"NIGHT SHIFT AT THE BREWERY");

		MenuKeys();
	}

	void MenuKeys(){
		// First button sits three button heights below the bar, each next two heights lower: at
		// 1080 high with no bar, y is 162, 270, 378, 486.
		Rect position = new Rect(Screen.width/2 - widthButton/2,heightButton*3 + blackBoxHeight,widthButton,heightButton);		
		if(GUI.Button(position, menuOptions[0])){
			Application.LoadLevel("Scena1");
		}
		position.y += heightButton*2;
		if(GUI.Button(position, menuOptions[1])){
			Application.LoadLevel("HowToPlay");
		}
		position.y += heightButton*2; 
		if(GUI.Button(position, menuOptions[2])){
			Application.LoadLevel("Credits");
		}
		position.y += heightButton*2;
		if(GUI.Button(position, menuOptions[3])){
			Application.Quit();
		}
	}
}
