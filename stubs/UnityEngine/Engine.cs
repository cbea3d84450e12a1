// Stand-in for the Unity engine's own loop, not the engine itself: what the start and the tests use
// to drive src/. Scenes are registered under their names; a frame runs Start, trigger events,
// Update, coroutines and OnGUI in the engine's order, and a level asked for loads after it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What one GUI call drew: a label, button or texture, its rectangle, its text or texture name.
	public record Drawn(string kind, Rect rect, string text, int fontSize);

	public static class Engine
	{
		public const float frameTime = 1 / 30f;

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Drawn> drawn = new List<Drawn>();
		public static Vector3 mouse;
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Texture2D cursor;
		public static bool quit;

		internal static HashSet<KeyCode> wasHeld = new HashSet<KeyCode>();
		internal static string nextLevel;
		internal static int frameCount;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Destroys the old scene, builds the named one, then runs Awake on its components.
		public static void Load(string name)
		{
			foreach(Component component in objects.SelectMany(o => o.components))
			{
				component.destroyed = true;
			}
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			drawn.Clear();
			nextLevel = null;
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			Console.WriteLine("level " + name);
			scenes[name]();
			foreach(MonoBehaviour script in Scripts())
			{
				Call(script, "Awake");
			}
		}

		// Sets a serialized field (public, or private with [SerializeField]) as a scene file does.
		public static void Serialize(Object target, string field, object value)
		{
			FieldInfo info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(!info.IsPublic && !info.IsDefined(typeof(SerializeField)))
			{
				throw new ArgumentException(field + " is not serialized");
			}
			info.SetValue(target, value);
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;

			foreach(MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			Triggers();
			foreach(MonoBehaviour script in Scripts())
			{
				Call(script, "Update");
			}
			foreach(Coroutine coroutine in coroutines.ToArray().Where(c => c.ready))
			{
				coroutine.Run();
			}
			coroutines.RemoveAll(c => c.done);
			drawn.Clear();
			foreach(MonoBehaviour script in Scripts())
			{
				Call(script, "OnGUI");
			}

			wasHeld = new HashSet<KeyCode>(held);
			if(nextLevel != null)
			{
				Load(nextLevel);
			}
		}

		internal static Component[] Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();
		}

		static MonoBehaviour[] Scripts()
		{
			return Live().OfType<MonoBehaviour>().Where(s => s.enabled).ToArray();
		}

		// Calls a script's method by name, private or public; an exception is logged, as the engine
		// does, and the frame goes on.
		internal static object Call(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return info == null || !script ? null : info.Invoke(script, args);
			}
			catch(TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		// A trigger's scripts hear when another enabled collider's box starts or stops overlapping it.
		static void Triggers()
		{
			Collider[] colliders = Live().OfType<Collider>().Where(c => c.enabled).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach(Collider trigger in colliders.Where(c => c.isTrigger))
			{
				foreach(Collider other in colliders.Where(c => c != trigger && c.bounds.Intersects(trigger.bounds)))
				{
					now.Add((trigger, other));
				}
			}
			foreach((Collider trigger, Collider other) in now.Except(touching))
			{
				Send(trigger, "OnTriggerEnter", other);
			}
			foreach((Collider trigger, Collider other) in touching.Except(now))
			{
				Send(trigger, "OnTriggerExit", other);
			}
			touching = now;
		}

		static void Send(Collider trigger, string message, Collider other)
		{
			foreach(MonoBehaviour script in trigger.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				Call(script, message, other);
			}
		}

		// Runs the routine at once up to its first yield.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(owner, routine);
			coroutine.Run();
			coroutines.Add(coroutine);
			return coroutine;
		}
	}

	// A running routine and what it waits for: the next frame (null), scaled seconds, or another
	// coroutine's end.
	public sealed class Coroutine
	{
		internal bool done;
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		float resumeAt;
		int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool ready
		{
			get
			{
				Coroutine inner = wait as Coroutine;
				return !done && owner && frame < Engine.frameCount && Time.time >= resumeAt && (inner == null || inner.done);
			}
		}

		internal void Run()
		{
			done = !routine.MoveNext();
			wait = done ? null : routine.Current;
			frame = Engine.frameCount;
			WaitForSeconds seconds = wait as WaitForSeconds;
			resumeAt = seconds == null ? 0 : Time.time + seconds.seconds;
		}
	}
}
