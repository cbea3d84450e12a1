using UnityEngine;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

/// <summary>
/// The start: does the engine's part of the game on the engine stand-in. Starts at Logo on a screen
/// of the size given (1680 1050 when none) and reads one command a line from standard input,
/// running 30 frames a second of game time.
/// </summary>
public static class Program
{
	static void Main(string[] args)
	{
		Start(args.Length == 2 ? int.Parse(args[0]) : 1680, args.Length == 2 ? int.Parse(args[1]) : 1050);
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.Write(Command(line));
		}
		if(Engine.quit)
		{
			Console.WriteLine("quit");
		}
	}

	public static void Start(int width, int height)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.SetResolution(width, height, true);
		Scenes.Register();
		Engine.Load("Logo");
	}

	// Runs one command; returns what it prints.
	public static string Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Func<int, float> number = index => float.Parse(words[index + 1]);
		switch(words.FirstOrDefault())
		{
		case "wait":
			Frames((int)Math.Round(number(0) / Engine.frameTime));
			break;
		case "click":
			MouseTo(number(0), number(1));
			Press(KeyCode.Mouse0);
			break;
		case "drag":
			// Down at the first point, moved in ten steps to the second, held there, released.
			MouseTo(number(0), number(1));
			Engine.held.Add(KeyCode.Mouse0);
			for(int step = 0; step <= 10; step++)
			{
				Frames(1);
				MouseTo(number(0) + (number(2) - number(0)) * step / 10, number(1) + (number(3) - number(1)) * step / 10);
			}
			Frames(1);
			Engine.held.Remove(KeyCode.Mouse0);
			Frames(1);
			break;
		case "key":
			Press(Enum.Parse<KeyCode>(words[1]));
			break;
		case "sign":
			// In the game the scene's own animation makes this call.
			UnityEngine.Object.FindObjectOfType<InterfaceSigns>().ViewSign((int)number(0));
			break;
		case "show":
			return Show();
		case null:
			break;
		default:
			return "unknown command: " + line + "\n";
		}
		return "";
	}

	// The mouse to x, y in pixels from the top left, as GUI draws.
	static void MouseTo(float x, float y)
	{
		Engine.mouse = new Vector3(x, Screen.height - y, 0);
	}

	// Down one frame, up the next.
	static void Press(KeyCode key)
	{
		Engine.held.Add(key);
		Frames(1);
		Engine.held.Remove(key);
		Frames(1);
	}

	static void Frames(int count)
	{
		for(int frame = 0; frame < count && !Engine.quit; frame++)
		{
			Engine.Frame();
		}
	}

	// What the last frame drew, then each active object with a renderer or a particle emitter, then
	// the cursor that MouseCursor set.
	static string Show()
	{
		StringBuilder text = new StringBuilder();
		foreach(Drawn drawn in Engine.drawn)
		{
			text.AppendLine($"{drawn.kind} {drawn.rect.x:0.#},{drawn.rect.y:0.#} {drawn.rect.width:0.#}x{drawn.rect.height:0.#} \"{drawn.text}\" font {drawn.fontSize}");
		}
		foreach(GameObject gameObject in Engine.objects.Where(o => o.activeInHierarchy))
		{
			Renderer renderer = gameObject.renderer;
			if(renderer)
			{
				Vector3 position = gameObject.transform.position;
				Material material = renderer.material;
				text.AppendLine($"object {gameObject.name} at {position.x:0.#},{Screen.height - position.y:0.#} rotation {gameObject.transform.eulerAngles.z:0.#} "
					+ $"{(renderer.enabled ? "shown" : "hidden")} texture {(material.mainTexture ? material.mainTexture.name : "none")} "
					+ $"alpha {material.color.a:0.##} offset {material.mainTextureOffset.x:0.##},{material.mainTextureOffset.y:0.##}");
			}
			ParticleEmitter emitter = gameObject.GetComponent<ParticleEmitter>();
			if(emitter)
			{
				text.AppendLine($"emitter {gameObject.name} {(emitter.emit ? "emitting" : "not emitting")}");
			}
		}
		if(Engine.cursor)
		{
			text.AppendLine("cursor " + Engine.cursor.name);
		}
		return text.ToString();
	}
}
