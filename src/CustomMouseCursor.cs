/*
 * Hides the system cursor and draws a texture centred on the mouse instead, switching to the
 * pressed image while the left button is held. Each OnGUI call sizes, picks and then draws it,
 * using black-box sizes read once in Start from a MainCameraScript on the same object.
 */
using UnityEngine;

public class CustomMouseCursor : MonoBehaviour {

	public Texture2D cursorNormal;
	public Texture2D cursorPressed;
	private Texture2D cursor;
	public int cursorSizeX = 512;	
	public int cursorSizeY = 512;
	private float cursorWidth;
	private float cursorHeight;
	private float blackBoxWidth;
	private float blackBoxHeight;
	
	void Start()
	{
		blackBoxWidth = GetComponent<MainCameraScript>().widthBlackBox;
		blackBoxHeight = GetComponent<MainCameraScript>().heightBlackBox;
		Screen.showCursor = false;
		cursor = cursorNormal;
		
	}
	void Update()
	{
	}
	void OnGUI ()
	{
		CursorSize();
		ChangeCursor();
		DrawCursor();
	}
		
	void DrawCursor()
	{
		GUI.DrawTexture(new Rect(Event.current.mousePosition.x - cursorWidth/2, Event.current.mousePosition.y- cursorHeight/2, cursorWidth, cursorHeight), cursor);
	}
	
	void ChangeCursor()
	{
		if(Input.GetMouseButton(0))
		{
			cursor = cursorPressed;
		}
		else
		{
			cursor = cursorNormal;
		}
	}
	void CursorSize()
	{
		// Scales with the screen area inside the black boxes against 1680 by 1050: an 840 px inner
		// width makes a 512 cursor 256 px wide.
		cursorWidth = (Screen.width - 2 * blackBoxWidth) * (cursorSizeX/1680.0f);
		cursorHeight = (Screen.height - 2 * blackBoxHeight) * (cursorSizeY/1050.0f);
	}
}
