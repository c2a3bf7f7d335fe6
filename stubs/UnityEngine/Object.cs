// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Transform, GUITexture, MonoBehaviour.
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		public static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var prefab = (GameObject)original;
			// Only the name, tag, collider flag and scale are copied here, plus an empty
			// GUITexture, whereas Unity copies the whole object.
			var clone = new GameObject { name = prefab.name + "(Clone)", tag = prefab.tag, collider = prefab.collider };
			clone.transform.localScale = prefab.transform.localScale;
			if (prefab.guiTexture != null)
				clone.guiTexture = new GUITexture();
			Engine.objects.Add(clone);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			// The object is destroyed at once here, whereas Unity waits until after the current
			// Update loop.
			obj.destroyed = true;
			Engine.objects.Remove(obj as GameObject);
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b))
				return true;
			return (a is null || a.destroyed) && (b is null || b.destroyed);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		internal bool collider;
		internal readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		internal GameObject()
		{
			transform = new Transform { gameObject = this };
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GUITexture guiTexture { get; internal set; }

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public void SendMessage(string methodName, object value)
		{
			var receivers = gameObject.behaviours.Where(b => b.GetType().GetMethod(methodName, Engine.anyMethod) != null).ToList();
			if (receivers.Count == 0)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			foreach (var b in receivers)
				b.GetType().GetMethod(methodName, Engine.anyMethod).Invoke(b, new[] { value });
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localPosition { get => position; set => position = value; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);
	}

	public class GUITexture : Component
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal int frame, due;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}
}
