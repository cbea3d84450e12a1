using UnityEngine;

public class MouseCursor : MonoBehaviour {

	public Texture2D cursor_normal;
	public Texture2D cursor_clicked;

	/// <summary>
	/// cursorMode is never assigned, so it keeps the enum's default value.
	/// </summary>
	CursorMode cursorMode;
	Vector2 hotspot = new Vector2 (260f, 250f);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Cursor.SetCursor is called on every frame, not only when the button changes, so the
		// chosen picture is reapplied each frame.
		if (Input.GetMouseButton (0)) {
			//left mouse button pressed
			Cursor.SetCursor (cursor_clicked, hotspot, cursorMode);
		} else {
			//left mouse button released
			Cursor.SetCursor (cursor_normal, hotspot, cursorMode);
		}
	}
}
