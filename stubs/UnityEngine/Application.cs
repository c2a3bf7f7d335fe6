// Stand-in for the Unity engine's services: Application, Screen, Time, Input, PlayerPrefs, Resources, Debug, Camera, Physics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath => Path.Combine(Engine.dataPath, "files");

		public static void LoadLevel(string name) => Engine.LoadLevel(name);

		public static void OpenURL(string url) => Console.WriteLine("url " + url);

		// Written at once, from the screen image.
		public static void CaptureScreenshot(string filename) =>
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Engine.ScreenImage().EncodeToPNG());
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Time
	{
		public static float deltaTime => 1f / 60;
		public static float time => Engine.frame / 60f;
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
	}

	// Kept in a file in the data folder and written at every change, so they survive a restart.
	public static class PlayerPrefs
	{
		class Prefs
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Prefs prefs = new Prefs();
		static string file => Path.Combine(Engine.dataPath, "PlayerPrefs.json");

		internal static void Load() =>
			prefs = File.Exists(file) ? JsonSerializer.Deserialize<Prefs>(File.ReadAllText(file)) : new Prefs();

		public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(prefs));

		public static int GetInt(string key) => prefs.ints.TryGetValue(key, out int value) ? value : 0;

		public static string GetString(string key) => prefs.strings.TryGetValue(key, out string value) ? value : string.Empty;

		public static void SetInt(string key, int value)
		{
			prefs.ints[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			prefs.strings[key] = value;
			Save();
		}
	}

	// Finds <path>.png (a Texture2D) or <path>.prefab (a GameObject) under Resources beside the program.
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object found))
				return found;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
				found = Texture2D.Decode(file + ".png", Path.GetFileName(path));
			else if (File.Exists(file + ".prefab"))
				found = Prefab(File.ReadAllLines(file + ".prefab"), Path.GetFileName(path));
			return loaded[path] = found;
		}

		// A line a part: "tag NAME", "scale X Y Z", "collider", "guiTexture".
		static GameObject Prefab(string[] lines, string name)
		{
			var prefab = new GameObject { name = name };
			foreach (string line in lines)
			{
				string[] part = line.Split(' ');
				if (part[0] == "tag")
					prefab.tag = part[1];
				else if (part[0] == "scale")
					prefab.transform.localScale = new Vector3(float.Parse(part[1], CultureInfo.InvariantCulture), float.Parse(part[2], CultureInfo.InvariantCulture), float.Parse(part[3], CultureInfo.InvariantCulture));
				else if (part[0] == "collider")
					prefab.collider = true;
				else if (part[0] == "guiTexture")
					prefab.guiTexture = new GUITexture();
			}
			return prefab;
		}
	}

	// Writes to Player.log in the data folder, as the player's log on the phone.
	public static class Debug
	{
		public static void Log(object message) => File.AppendAllText(Path.Combine(Engine.dataPath, "Player.log"), message + "\n");

		public static void LogError(object message) => Log("Error: " + message);

		public static void LogException(Exception exception) => Log(exception);
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	// The main camera: orthographic, size 5, at the origin, looking along +z.
	public class Camera
	{
		public static Camera main { get; } = new Camera();

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 10f / Screen.height;
			return new Ray { origin = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0) };
		}
	}

	public static class Physics
	{
		// The nearest collider whose box, position ± localScale / 2 in x and y, holds the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.objects)
			{
				Vector3 p = o.transform.position, size = o.transform.localScale;
				float distance = p.z - ray.origin.z;
				if (!o.collider || distance < 0 || distance > maxDistance || distance >= nearest
					|| Math.Abs(ray.origin.x - p.x) > size.x / 2 || Math.Abs(ray.origin.y - p.y) > size.y / 2)
					continue;
				nearest = distance;
				hitInfo.transform = o.transform;
			}
			return nearest != float.MaxValue;
		}
	}
}
