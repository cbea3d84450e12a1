/*
 * Intro screen that hides the system cursor and shows a start prompt centred horizontally below
 * the middle of the screen, sized from the screen.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
	public GUISkin mainStyle;
	private float widthLabel;
	private float heightLabel;
	
	// Use this for initialization
	void Start () 
	{
		Screen.showCursor = false;
		widthLabel = Screen.width * 15.0f/28.0f;
		heightLabel = Screen.height * 7.0f/21.0f;
	}
	// Update is called once per frame
	void Update () 
	{	
	}
	
	void OnGUI()
	{
		GUI.skin = mainStyle;
		
		// Font scales with width against 1680: an 840 px wide screen gives size 40.
		float fontSize = Screen.width/1680.0f * 80.0f;
		mainStyle.label.fontSize = (int)fontSize;
		
		string helpText1 = "Click anywhere to start";
		GUI.Label(new Rect((Screen.width - widthLabel)/2,Screen.height/2 + Screen.height*0.2f, widthLabel, heightLabel),helpText1);
	}
}
