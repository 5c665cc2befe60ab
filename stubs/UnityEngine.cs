// Plain stand-in for the Unity engine (UnityEngine): the members the scripts call, no renderer, no sound.
// The host (example, tests) runs frames with PlayerLoop.RunFrame, registers levels in Application.levels,
// reads GUI.drawn and sets GUI.click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum FullScreenMovieControlMode { CancelOnInput }
	public enum FullScreenMovieScalingMode { AspectFit }

	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode() { return (x, y, width, height).GetHashCode(); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Takes effect at the end of the frame, or of the next one when called between frames.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Only GameObjects can be passed here, since a component throws InvalidCastException
			// on this cast; Unity also destroys a single component.
			PlayerLoop.doomed.Add((GameObject)obj);
		}

		public static Object Instantiate(Object original)
		{
			// Makes a blank object with only a Transform and the clone's name, copying no
			// components, children or position, unlike Unity, which copies the whole object.
			return new GameObject(original.name + "(Clone)");
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			if (inScene)
				PlayerLoop.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
				PlayerLoop.Call(behaviour, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			// Sets the flag only: OnEnable and OnDisable are not called and children keep getting
			// their calls, unlike Unity.
			activeSelf = value;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options are ignored: a message with no receiver is skipped quietly even with
			// RequireReceiver, where Unity logs an error.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				PlayerLoop.Call(behaviour, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Checks only the object's own flag and its exact name, so a child of an inactive
			// parent is still found and path names are not resolved, unlike Unity.
			return PlayerLoop.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Runs to the first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Step(this, routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null)
					mParent.children.Remove(this);
				mParent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public void Rotate(Vector3 angles)
		{
			eulerAngles = eulerAngles + angles;
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main
		{
			// Picks the first active object with a Camera in scene order; Unity picks by the
			// MainCamera tag.
			get { return PlayerLoop.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>
		/// As an orthographic camera at its object's position, onto the whole screen.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
			return new Vector3((d.x / width + 0.5f) * Screen.width, (d.y / height + 0.5f) * Screen.height, d.z);
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		byte[] data;

		internal Texture2D(byte[] data) { this.data = data; }

		public byte[] GetRawTextureData()
		{
			return data;
		}
	}

	public class WaitForEndOfFrame { }

	/// <summary>
	/// Fetches its address when made; a failure sets error and leaves the texture without bytes.
	/// </summary>
	public class WWW
	{
		byte[] data;

		public WWW(string url)
		{
			try
			{
#pragma warning disable SYSLIB0014
				// Downloads synchronously here, so isDone is always true, where Unity's WWW
				// fetches in the background.
				data = new WebClient().DownloadData(url);
#pragma warning restore SYSLIB0014
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public bool isDone { get { return true; } }
		public string error { get; private set; }
		/// <summary>
		/// Wraps the fetched bytes undecoded as raw texture data, null after a failure; Unity
		/// decodes PNG or JPG into pixels.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(data); } }
	}

	public static class Resources
	{
		/// <summary>
		/// Prefabs are not written: a blank object outside the scene, named after the path's last part.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
		}
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			// Only logs the path; Unity plays the movie full screen.
			Debug.Log("Handheld: play movie " + path);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static int frameCount { get; internal set; }

		public static float deltaTime
		{
			// A fixed step from targetFrameRate, 1/60 when none is set, times timeScale; Unity
			// measures the real time between frames.
			get { return timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>
		/// What the host builds for each level, as the scenes would hold.
		/// </summary>
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();

		public static void LoadLevel(int index)
		{
			foreach (GameObject g in PlayerLoop.scene.ToList())
				PlayerLoop.Remove(g);
			levels[index]();
			foreach (GameObject g in PlayerLoop.scene.ToList())
				g.SendMessage("OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static class GUI
	{
		public static Color color;

		/// <summary>
		/// What OnGUI drew in the last frame.
		/// </summary>
		public static List<(string text, Rect rect)> drawn = new List<(string text, Rect rect)>();

		/// <summary>
		/// A point that the next frame clicks.
		/// </summary>
		public static Vector3? click;

		public static void Label(Rect position, string text)
		{
			drawn.Add((text, position));
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add((text, position));
			return click.HasValue && click.Value.x >= position.x && click.Value.x < position.x + position.width
				&& click.Value.y >= position.y && click.Value.y < position.y + position.height;
		}
	}

	public class AndroidJavaObject { }

	/// <summary>
	/// The JNI bridge: a Java class name resolves to the stand-in type of the same full name.
	/// </summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		Type type;

		public AndroidJavaClass(string className)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			type.GetMethod(methodName).Invoke(null, args);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			return (ReturnType)type.GetMethod(methodName).Invoke(null, args);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return (FieldType)type.GetField(fieldName).GetValue(null);
		}
	}

	/// <summary>
	/// The player loop of the one scene.
	/// </summary>
	public static class PlayerLoop
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		static List<(MonoBehaviour owner, IEnumerator routine)> nextFrame = new List<(MonoBehaviour, IEnumerator)>();
		static List<(MonoBehaviour owner, IEnumerator routine)> endOfFrame = new List<(MonoBehaviour, IEnumerator)>();

		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			nextFrame.Clear();
			endOfFrame.Clear();
			Time.frameCount = 0;
			Time.timeScale = 1;
			Application.targetFrameRate = -1;
			Application.levels.Clear();
			GUI.drawn.Clear();
			GUI.click = null;
			Screen.width = 1280;
			Screen.height = 720;
		}

		public static void RunFrame()
		{
			Time.frameCount++;
			foreach (MonoBehaviour behaviour in Behaviours(false).Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			Each("Update", false);
			Resume(nextFrame);
			Each("LateUpdate", false);
			Each("OnPreRender", true);
			Each("OnPostRender", true);
			GUI.drawn.Clear();
			Each("OnGUI", false);
			GUI.click = null;
			Resume(endOfFrame);
			foreach (GameObject g in doomed.ToList())
				Remove(g);
			doomed.Clear();
		}

		static List<MonoBehaviour> Behaviours(bool camerasOnly)
		{
			return scene.Where(g => g.activeSelf && (!camerasOnly || g.GetComponent<Camera>() != null))
				.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string method, bool camerasOnly)
		{
			foreach (MonoBehaviour behaviour in Behaviours(camerasOnly))
			{
				if (behaviour.started && scene.Contains(behaviour.gameObject))
					Call(behaviour, method, null);
			}
		}

		/// <summary>
		/// Calls the method of any access, with the value where it takes one parameter; a returned
		/// IEnumerator is started as a coroutine.
		/// </summary>
		internal static void Call(MonoBehaviour behaviour, string method, object value)
		{
			MethodInfo m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			IEnumerator routine = m.Invoke(behaviour, m.GetParameters().Length == 1 ? new object[] { value } : null) as IEnumerator;
			if (routine != null)
				behaviour.StartCoroutine(routine);
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				(routine.Current is WaitForEndOfFrame ? endOfFrame : nextFrame).Add((owner, routine));
		}

		static void Resume(List<(MonoBehaviour owner, IEnumerator routine)> waiting)
		{
			var due = waiting.ToList();
			waiting.Clear();
			foreach (var c in due)
			{
				if (scene.Contains(c.owner.gameObject))
					Step(c.owner, c.routine);
			}
		}

		internal static void Remove(GameObject g)
		{
			if (!scene.Remove(g))
				return;
			foreach (Transform child in g.transform.children.ToList())
				Remove(child.gameObject);
			foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>())
				Call(behaviour, "OnDestroy", null);
			g.transform.parent = null;
		}
	}
}
