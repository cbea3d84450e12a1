using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Composes each scene under its name, as its scene file would: the objects, components and field
/// values that the scripts look up. World units are screen pixels from the bottom left of a
/// 1680x1050 screen; the art is blank textures with names.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Logo"] = BuildLogo;
		Engine.scenes["Menu"] = () => MainCamera(true).AddComponent<Menu>().styl = new GUISkin();
		Engine.scenes["HowToPlay"] = () => MainCamera(true).AddComponent<HowToPlay>().styl = new GUISkin();
		Engine.scenes["Credits"] = () => MainCamera(true).AddComponent<Credits>().styl = new GUISkin();
		Engine.scenes["Intro"] = BuildIntro;
		for(int level = 1; level <= 4; level++)
		{
			Engine.scenes["Scena" + level] = BuildLevel;
		}
	}

	static void BuildLogo()
	{
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		MouseCursor mouseCursor = camera.AddComponent<MouseCursor>();
		mouseCursor.cursor_normal = Art("cursor_normal");
		mouseCursor.cursor_clicked = Art("cursor_clicked");

		Logo logo = new GameObject("Logo").AddComponent<Logo>();
		logo.logo = Sprite("logo", 840, 525, 0);
		logo.logoPoligon = Sprite("logoPoligon", 840, 525, 0);
		// The curtain's material starts at alpha 1: the screen starts covered.
		logo.curtain = Sprite("curtain", 840, 525, -1);
		logo.curtainFadingTime = 1;
		logo.logoTime = 2;
		logo.logoPoligonTime = 2;
	}

	static void BuildIntro()
	{
		GameObject camera = MainCamera(false);
		camera.AddComponent<Intro>().mainStyle = new GUISkin();
		camera.AddComponent<DeveloperTools>();
		CameraPathAnimator pathAnimator = camera.AddComponent<CameraPathAnimator>();
		Engine.Serialize(camera.AddComponent<CameraController>(), "pathAnimator", pathAnimator);
	}

	// Scena1 to Scena4 are alike: two lamps, each with its own piece, the beer gauge and the props.
	static void BuildLevel()
	{
		GameObject camera = MainCamera(true);
		SceneManager sceneManager = camera.AddComponent<SceneManager>();
		sceneManager.mainStyle = new GUISkin();
		sceneManager.beerObject = Sprite("beer", 1450, 150, 0).transform;
		sceneManager.beerFinishPositionY = 450;
		sceneManager.arrowObject = Sprite("arrow", 1450, 700, 0).transform;
		InterfaceSigns interfaceSigns = camera.AddComponent<InterfaceSigns>();
		interfaceSigns.styl = new GUISkin();
		interfaceSigns.signs = new List<Texture2D> { Art("sign1"), Art("sign2") };
		camera.AddComponent<DeveloperTools>();

		Lamp("lamp1", 500, 700, Piece("piece1", 300, 250));
		Lamp("lamp2", 1000, 700, Piece("piece2", 800, 250));

		GameObject steam = Sprite("steam", 1200, 500, 0);
		steam.AddComponent<ParticleEmitter>();
		steam.AddComponent<SteamController>();
		Sprite("belt", 840, 100, 0).AddComponent<AnimatedTextureExtendedUV>();
		new GameObject("Drag").AddComponent<DragRigidbody>();
	}

	static GameObject MainCamera(bool customCursor)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<MainCameraScript>();
		if(customCursor)
		{
			CustomMouseCursor cursor = camera.AddComponent<CustomMouseCursor>();
			cursor.cursorNormal = Art("cursor_normal");
			cursor.cursorPressed = Art("cursor_pressed");
		}
		return camera;
	}

	static void Lamp(string name, float x, float y, GameObject piece)
	{
		GameObject lamp = Sprite(name, x, y, 0);
		Collider trigger = lamp.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.size = new Vector3(200, 200, 10);
		MountPoint mountPoint = lamp.AddComponent<MountPoint>();
		mountPoint.puzzle = piece;
		mountPoint.correctTexture = Art(name + "_correct");
		mountPoint.wrongTexture = Art(name + "_wrong");
	}

	// Loose pieces lie nearer the camera than the lamps, so the mouse picks them first.
	static GameObject Piece(string name, float x, float y)
	{
		GameObject piece = Sprite(name, x, y, -1);
		piece.AddComponent<Collider>().size = new Vector3(150, 150, 10);
		piece.AddComponent<Rigidbody>();
		piece.AddComponent<Animator>().enabled = false;
		return piece;
	}

	static GameObject Sprite(string name, float x, float y, float z)
	{
		GameObject sprite = new GameObject(name);
		sprite.transform.position = new Vector3(x, y, z);
		sprite.AddComponent<Renderer>().material.mainTexture = Art(name);
		return sprite;
	}

	static Texture2D Art(string name)
	{
		return new Texture2D { name = name };
	}
}
