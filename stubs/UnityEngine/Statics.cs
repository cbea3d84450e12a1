// Stand-in for the Unity engine (4.x API), not the engine itself: the static services that src/,
// DragRigidbody and the start call. Engine.cs drives them.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		Space, Return, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0
	}

	public enum CursorMode
	{
		Auto
	}

	// Scaled by timeScale: at 0 they stand still.
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	// The keys and buttons held in this frame and in the one before; the mouse in pixels from the
	// bottom left.
	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		public static bool anyKeyDown { get { return Engine.held.Any(key => !Engine.wasHeld.Contains(key)); } }

		static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !Engine.wasHeld.Contains(key); }
		static bool GetKeyUp(KeyCode key) { return !GetKey(key) && Engine.wasHeld.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool showCursor = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Cursor
	{
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			Engine.cursor = texture;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Takes effect after the current frame.
		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Event
	{
		public Vector2 mousePosition;

		// GUI coordinates are pixels from the top left.
		public static Event current
		{
			get { return new Event { mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) }; }
		}
	}

	// Draws nothing: it records what was drawn in Engine.drawn.
	public static class GUI
	{
		public static GUISkin skin;

		public static void Label(Rect position, string text)
		{
			Engine.drawn.Add(new Drawn("label", position, text, skin.label.fontSize));
		}

		public static void Label(Rect position, Texture image)
		{
			Engine.drawn.Add(new Drawn("label", position, image.name, skin.label.fontSize));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.drawn.Add(new Drawn("texture", position, image.name, 0));
		}

		// True in the frame in which the left button is released over the button.
		public static bool Button(Rect position, string text)
		{
			Engine.drawn.Add(new Drawn("button", position, text, skin.button.fontSize));
			return Input.GetMouseButtonUp(0) && position.Contains(Event.current.mousePosition);
		}
	}

	public static class Physics
	{
		// The hit is the nearest enabled collider whose box holds the ray's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			foreach(Collider collider in Object.FindObjectsOfType(typeof(Collider)))
			{
				Bounds box = collider.bounds;
				box.center.z = ray.origin.z;
				if(collider.enabled && box.Contains(ray.origin) && collider.bounds.max.z >= ray.origin.z
					&& (!hitInfo.collider || collider.bounds.min.z < hitInfo.collider.bounds.min.z))
				{
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider;
		}
	}
}
