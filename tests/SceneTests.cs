/*
 * Scene tests drive whole scenes through the start's text commands and check what is drawn, the
 * active objects, the loaded level and the engine flags. Load resets the static state that carries
 * over between tests and starts the game. Play runs each command in order and joins their text
 * output. Drawn, ClickOn and Find read the engine's drawn items and objects, so a test must call
 * Load before using them.
 */
using UnityEngine;
using System.Linq;
using Xunit;

// Each test starts the game as the start does, loads its scene and plays it with the start's
// commands, on a 1680x1050 screen (16:9 area 1680x945, bars of 52.5 above and below).
public class SceneTests
{
	/// <summary>
	/// Time.timeScale, the quit flag and held keys are static and would carry over from the
	/// previous test, so they are reset before the start runs. Logo gets no explicit load, and the
	/// short wait lets the scene run its first frames before any assertion.
	/// </summary>
	internal static void Load(string scene)
	{
		Time.timeScale = 1;
		Engine.quit = false;
		Engine.held.Clear();
		Program.Start(1680, 1050);
		if(scene != "Logo")
		{
			Engine.Load(scene);
		}
		Play("wait 0.1");
	}

	internal static string Play(params string[] commands)
	{
		// string.Concat enumerates the lazy Select, so every command runs, in the given order,
		// even when the caller ignores the result.
		return string.Concat(commands.Select(Program.Command));
	}

	internal static string Level { get { return Application.loadedLevelName; } }

	internal static Drawn Drawn(string text)
	{
		// Matches by prefix, so "NIGHT" finds the full title. It returns null when nothing
		// matches.
		return Engine.drawn.FirstOrDefault(d => d.text.StartsWith(text));
	}

	internal static string ClickOn(string text)
	{
		// With no match, Drawn returns null and this line throws. For the sign label 600,871.5
		// 480x126, the click goes to 840 934.5.
		Rect rect = Drawn(text).rect;
		return "click " + (rect.x + rect.width / 2) + " " + (rect.y + rect.height / 2);
	}

	internal static GameObject Find(string name)
	{
		// First throws when no object has that name, so a missing object fails the test at once.
		return Engine.objects.First(o => o.name == name);
	}

	[Fact]
	public void Logo_fades_in_each_logo_then_loads_Menu()
	{
		Load("Logo");
		Play("wait 1.5");
		Assert.Equal(0, Find("curtain").renderer.material.color.a);
		Assert.True(Find("logo").activeInHierarchy);
		Assert.False(Find("logoPoligon").activeInHierarchy);
		Play("wait 3");
		Assert.False(Find("logo").activeInHierarchy);
		Assert.True(Find("logoPoligon").activeInHierarchy);
		Play("wait 4");
		Assert.Equal("Menu", Level);
	}

	[Fact]
	public void Logo_skips_ahead_on_a_key()
	{
		Load("Logo");
		Play("key Space", "wait 0.6");
		Assert.True(Find("logoPoligon").activeInHierarchy);
		Play("key Space", "wait 0.6");
		Assert.Equal("Menu", Level);
	}

	[Theory]
	[InlineData("Start the game", "Scena1")]
	[InlineData("How to play", "HowToPlay")]
	[InlineData("Credits", "Credits")]
	public void Menu_buttons_load_their_scenes(string button, string scene)
	{
		Load("Menu");
		Assert.Equal("NIGHT SHIFT AT THE BREWERY", Drawn("NIGHT").text);
		Assert.Equal(4, Engine.drawn.Count(d => d.kind == "button"));
		Play(ClickOn(button));
		Assert.Equal(scene, Level);
	}

	[Fact]
	public void Menu_Exit_quits()
	{
		Load("Menu");
		Play(ClickOn("Exit"));
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData("HowToPlay")]
	[InlineData("Credits")]
	public void Return_to_menu_loads_Menu(string scene)
	{
		Load(scene);
		Play(ClickOn("Return to menu"));
		Assert.Equal("Menu", Level);
	}

	[Fact]
	public void Intro_sets_the_path_going_and_a_click_starts_a_level()
	{
		Load("Intro");
		Assert.NotNull(Drawn("Click anywhere to start"));
		CameraPathAnimator pathAnimator = Object.FindObjectOfType<CameraPathAnimator>();
		Assert.True(pathAnimator.playOnStart);
		Assert.Equal(CameraPathAnimator.animationModes.loop, pathAnimator.animationMode);
		Play("click 100 100");
		Assert.Contains(Level, new[] { "Scena1", "Scena2", "Scena3" });
	}

	[Fact]
	public void Cursors_change_while_the_button_is_held()
	{
		Load("Menu");
		// The mouse y is 1050 - 300 = 750, which is 300 from the top under bottom-up mouse
		// coordinates.
		Engine.mouse = new Vector3(400, 1050 - 300, 0);
		Engine.held.Add(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Contains("texture 144,69.6 512x460.8 \"cursor_pressed\"", Play("show"));
		Assert.False(Screen.showCursor);

		Load("Logo");
		Engine.held.Add(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Equal("cursor_clicked", Engine.cursor.name);
		Engine.held.Clear();
		Play("wait 0.1");
		Assert.Equal("cursor_normal", Engine.cursor.name);
	}

	[Fact]
	public void Level_timer_starts_at_the_first_press()
	{
		Load("Scena1");
		Play("wait 2");
		// After two seconds with no press, the timer still shows 0:00.
		Assert.NotNull(Drawn("0:00"));
		// The click starts the timer, and after 65 seconds the trimmed format gives 1:05.
		Play("click 1600 1000", "wait 65");
		Assert.NotNull(Drawn("1:05"));
	}

	[Fact]
	public void DeveloperTools_keys_change_level_and_pause()
	{
		Load("Scena4");
		// From Scena4, N goes to Scena1.
		Play("key N");
		Assert.Equal("Scena1", Level);
		Play("key N");
		Assert.Equal("Scena2", Level);
		Play("wait 1", "key R");
		Assert.Equal("Scena2", Level);
		// R reloads the current level, so the time since load falls back below the 0.1 s frame.
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
		Play("key P");
		Assert.Equal(0, Time.timeScale);
		Play("key P");
		Assert.Equal(1, Time.timeScale);
		Play("key I");
		Assert.Equal("Intro", Level);
		Play("key N");
		// In Intro, N does not change the level.
		Assert.Equal("Intro", Level);
		Play("key Escape");
		Assert.Equal("Menu", Level);
	}

	[Fact]
	public void SteamController_steams_after_its_delay_then_waits()
	{
		Load("Scena1");
		ParticleEmitter steam = Find("steam").GetComponent<ParticleEmitter>();
		Play("wait 1");
		// Steam is off at 1 s, on by 2.5 s and off again by 4 s.
		Assert.False(steam.emit);
		Play("wait 1.5");
		Assert.True(steam.emit);
		Play("wait 1.5");
		Assert.False(steam.emit);
	}

	[Fact]
	public void AnimatedTexture_shows_the_cell_of_the_time()
	{
		Load("Scena1");
		// The cell is floor(time × 10) mod 4, and each cell is 0.25 wide. For example, time 0.13
		// gives cell 1 and x offset 0.25.
		int cell = (int)(Time.time * 10) % 4;
		Vector2 offset = Find("belt").renderer.material.mainTextureOffset;
		Assert.Equal(cell * 0.25f, offset.x);
		Assert.Equal(0.75f, offset.y);
	}

	[Fact]
	public void InterfaceSigns_shows_the_sign_asked_for_at_the_bottom_centre()
	{
		Load("Scena1");
		// Centred: (1680 - 480) / 2 = 600. The bottom edge is 871.5 + 126 = 997.5 = 1050 - 52.5,
		// the bottom of the 16:9 area.
		Assert.Contains("label 600,871.5 480x126 \"sign1\"", Play("show"));
		Play("sign 1", "wait 0.1");
		Assert.NotNull(Drawn("sign2"));
	}
}
