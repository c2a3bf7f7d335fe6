// Stand-in for the Unity player's loop: frames, scene loading, script callbacks, coroutines and the screen image.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<string, Type> scenes;
		static string levelToLoad;

		public static string scene { get; private set; }
		public static string dataPath { get; private set; }
		public static int frame { get; private set; }

		// Scenes maps a scene's name to its script; null for a scene that holds nothing of this project.
		public static void Start(int width, int height, string data, Dictionary<string, Type> sceneScripts, string firstScene)
		{
			Unload();
			Screen.width = width;
			Screen.height = height;
			dataPath = data;
			scenes = sceneScripts;
			frame = 0;
			levelToLoad = null;
			Directory.CreateDirectory(Application.persistentDataPath);
			PlayerPrefs.Load();
			Load(firstScene);
		}

		public static void Frame(params Touch[] touches)
		{
			frame++;
			Input.touches = touches;
			foreach (MonoBehaviour script in scripts.ToArray())
				if (started.Add(script))
					Call(script, "Start");
			foreach (MonoBehaviour script in scripts.ToArray())
				Call(script, "Update");
			Resume(c => c.routine.Current is WaitForSeconds ? frame >= c.due : !(c.routine.Current is WaitForEndOfFrame) && c.frame < frame);
			GUI.Begin(Where(TouchPhase.Began), Where(TouchPhase.Ended));
			foreach (MonoBehaviour script in scripts.ToArray())
				Call(script, "OnGUI");
			Resume(c => c.routine.Current is WaitForEndOfFrame);
			if (levelToLoad != null)
				Load(levelToLoad);
		}

		// Where the first touch in that phase is, in GUI pixels from the top-left.
		static Vector2? Where(TouchPhase phase)
		{
			foreach (Touch t in Input.touches)
				if (t.phase == phase)
					return new Vector2(t.position.x, Screen.height - t.position.y);
			return null;
		}

		internal static void LoadLevel(string name)
		{
			if (scenes.ContainsKey(name))
				levelToLoad = name;
			else
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}

		static void Load(string name)
		{
			Unload();
			levelToLoad = null;
			scene = name;
			Type type = scenes[name];
			Console.WriteLine("scene " + name + (type == null ? " (outside this project: holds nothing)" : string.Empty));
			if (type == null)
				return;
			var holder = new GameObject { name = name };
			var script = (MonoBehaviour)Activator.CreateInstance(type);
			// Unity makes every public GUIStyle field of a script, as the scene holds them.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.FieldType == typeof(GUIStyle))
					field.SetValue(script, new GUIStyle());
			script.gameObject = holder;
			holder.behaviours.Add(script);
			objects.Add(holder);
			scripts.Add(script);
			Call(script, "Awake");
			Call(script, "OnEnable");
		}

		static void Unload()
		{
			foreach (MonoBehaviour script in scripts.ToArray())
				Call(script, "OnDisable");
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			scripts.Clear();
			started.Clear();
			coroutines.Clear();
		}

		static void Call(MonoBehaviour script, string method)
		{
			MethodInfo m = script.GetType().GetMethod(method, anyMethod, Type.EmptyTypes);
			if (m != null)
				Run(() => m.Invoke(script, null));
		}

		// As Unity does, an exception in a script is logged and the player goes on.
		public static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Debug.LogException(e);
				Console.WriteLine("exception " + e.GetType().Name + " in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ": " + e.Message);
			}
		}

		internal static Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Resume(Func<Coroutine, bool> due)
		{
			foreach (Coroutine c in coroutines.Where(due).ToArray())
				Step(c);
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			Run(() => more = c.routine.MoveNext());
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			c.frame = frame;
			if (c.routine.Current is WaitForSeconds wait)
				c.due = frame + (int)Math.Ceiling(wait.seconds * 60 - 0.001);
		}

		// What the screen shows: the scene's GUITextures on black, each scaled into its pixel inset, in the order they were made.
		internal static Texture2D ScreenImage()
		{
			var image = new Texture2D(Screen.width, Screen.height);
			for (int i = 3; i < image.pixels.Length; i += 4)
				image.pixels[i] = 255;
			foreach (GameObject o in objects)
				if (o.guiTexture != null && o.guiTexture.texture is Texture2D texture)
					Draw(texture, o.guiTexture.pixelInset, image);
			return image;
		}

		// Draws a texture into a rect (pixels from the bottom-left) of another, leaving its clear pixels out.
		internal static void Draw(Texture2D texture, Rect inset, Texture2D target)
		{
			int left = (int)inset.x, top = target.height - (int)(inset.y + inset.height), w = (int)inset.width, h = (int)inset.height;
			for (int row = Math.Max(0, top); row < Math.Min(target.height, top + h); row++)
				for (int col = Math.Max(0, left); col < Math.Min(target.width, left + w); col++)
				{
					int from = (((row - top) * texture.height / h) * texture.width + (col - left) * texture.width / w) * 4;
					if (texture.pixels[from + 3] != 0)
						Array.Copy(texture.pixels, from, target.pixels, (row * target.width + col) * 4, 4);
				}
		}
	}
}
