// Stand-in for the Unity engine (not rebuilt here): objects and the components that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Clones the object of original with all its components (a Unity clone is named "(Clone)").</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			foreach (var c in source.components)
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>Takes the object out of the scene: no more updates, collisions or Find. Null is ignored.</summary>
		public static void Destroy(Object obj)
		{
			var o = obj as GameObject;
			if (o == null) return;
			o.destroyed = true;
			Scene.objects.Remove(o);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Scene.objects.Find(o => o.name == name); }

		/// <summary>Calls the method on every script of the object; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Call(methodName) && options == SendMessageOptions.RequireReceiver) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Call(string methodName, params object[] args)
		{
			var found = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) found |= b.Call(methodName, args);
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, options);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool startCalled;

		public void StartCoroutine(IEnumerator routine) { Scene.Advance(this, routine); }

		public void StartCoroutine(string methodName) { Call(methodName); }

		internal bool Call(string methodName, params object[] args)
		{
			var m = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return false;
			var routine = m.Invoke(this, args) as IEnumerator;
			if (routine != null) StartCoroutine(routine);
			return true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
			set
			{
				var length = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z);
				rotation = Quaternion.Euler((float)(-Math.Asin(value.y / length) / Mathf.Deg2Rad), (float)(Math.Atan2(value.x, value.z) / Mathf.Deg2Rad), 0);
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}

	public class Material : Object { public Color color = new Color(1, 1, 1, 1); }

	public class Renderer : Component { public Material material = new Material(); }

	public class TextMesh : Component { public string text = ""; }

	public class AudioClip : Object { }

	/// <summary>There is no sound device here: a clip is written to the output by name.</summary>
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	/// <summary>A box of size around the object's position. When not active it is hit by no ray and touches nothing.</summary>
	public class Collider : Component
	{
		public bool active = true;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal Vector3 force;

		public void AddForce(float x, float y, float z) { force = force + new Vector3(x, y, z); }
	}

	/// <summary>Orthographic, looking along its forward: a screen point maps to the world point under it.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 10;
		public float pixelWidth = 360;
		public float pixelHeight = 640;

		public static Camera main
		{
			get { return Scene.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			var scale = 2 * orthographicSize / pixelHeight;
			var o = transform.position;
			return new Ray(new Vector3(o.x + (position.x - pixelWidth / 2) * scale, o.y + (position.y - pixelHeight / 2) * scale, o.z), transform.forward);
		}
	}
}
