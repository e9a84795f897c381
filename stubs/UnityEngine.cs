// Stand-in for the Unity engine: objects, components and behaviours with Unity's lifecycle,
// frames, coroutines, Invoke, PlayerPrefs and Application. No renderer, no physics.
// Engine is the host's side of it: example/ and the tests build scenes and step frames through it.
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
		internal class Routine { public MonoBehaviour owner; public IEnumerator e; public float due; public int frame; }

		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> log = new List<string>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static int frame;

		/// <summary>Every behaviour of every object in the scene.</summary>
		public static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static List<MonoBehaviour> Live() => Behaviours().Where(b => b.gameObject.activeSelf && !b.gameObject.dying).ToList();

		/// <summary>One frame of dt seconds: Start, Update, coroutines, due Invokes, then Destroy.</summary>
		public static void Step(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			// Start is called on disabled behaviours too in this stub, while Unity calls Start
			// only once a script is enabled.
			foreach (var b in Live().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (var b in Live().Where(b => b.enabled))
				b.Call("Update");
			foreach (var r in routines.ToList())
				if (r.due < 0 ? r.frame < frame : Time.time >= r.due)
					Run(r);
			foreach (var i in invokes.ToList())
				if (Time.time >= i.due && invokes.Remove(i))
					i.owner.Call(i.method);
			foreach (var o in objects.Where(o => o.dying).ToList())
				Remove(o);
		}

		internal static void Run(Routine r)
		{
			routines.Remove(r);
			if (!r.e.MoveNext())
				return;
			r.due = r.e.Current is WaitForSeconds w ? Time.time + w.seconds : -1;
			r.frame = frame;
			routines.Add(r);
		}

		static void Remove(GameObject o)
		{
			objects.Remove(o);
			routines.RemoveAll(r => r.owner.gameObject == o);
			invokes.RemoveAll(i => i.owner.gameObject == o);
			// Destroyed behaviours get OnDisable but no OnDestroy here, unlike Unity, which calls
			// both.
			if (o.activeSelf)
				foreach (var b in o.components.OfType<MonoBehaviour>())
					b.Call("OnDisable");
			foreach (var c in o.components)
				c.gone = true;
			o.gone = true;
		}

		/// <summary>The app gets the focus back, as when the player leaves a screen of the device's own.</summary>
		public static void Focus()
		{
			foreach (var b in Live())
				b.Call("OnApplicationFocus", true);
		}

		/// <summary>Destroys every object that DontDestroyOnLoad did not keep.</summary>
		public static void UnloadScene()
		{
			foreach (var o in objects.Where(o => !o.kept).ToList())
				Remove(o);
		}

		/// <summary>A clean engine: no objects, no log, time at 0 and running.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToList())
				Remove(o);
			log.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = AudioListener.volume = 1;
			Application.levelAsked = null;
			Application.quitAsked = false;
		}
	}

	public class Object
	{
		public string name;
		internal bool gone;

		/// <summary>
		/// Only a GameObject can be destroyed here; a component makes the cast throw, while Unity's
		/// Destroy removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => ((GameObject)obj).dying = true;
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		/// <summary>
		/// Inactive objects are searched too, unlike Unity's FindObjectOfType, which returns only
		/// active ones.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();

		// As in Unity, a destroyed object compares equal to null.
		static bool Dead(Object o) => ReferenceEquals(o, null) || o.gone;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept, dying;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only the flag changes here; Unity also calls OnDisable or OnEnable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			if (activeSelf && c is MonoBehaviour b)
			{
				b.Call("Awake");
				b.Call("OnEnable");
			}
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		/// <summary>
		/// The angles keep adding up without wrapping, while Unity turns by a rotation and reads
		/// eulerAngles back between 0 and 360.
		/// </summary>
		public void Rotate(Vector3 axis, float angle) => eulerAngles += axis * angle;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Run(new Engine.Routine { owner = this, e = routine });
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public static void print(object message) => Debug.Log(message);

		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class AudioClip : Object { }

	public class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip.name + " at volume " + AudioListener.volume);
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator -(Vector3 a) => a * -1;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float Abs(float f) => Math.Abs(f);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	/// <summary>Saved keys; a missing key reads 0. With a path set they are kept in that file as key=value lines.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> keys = new Dictionary<string, string>();
		static string file;

		public static string path
		{
			get => file;
			set
			{
				file = value;
				keys = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			}
		}

		public static int GetInt(string key) => (int)GetFloat(key);
		public static float GetFloat(string key) => keys.TryGetValue(key, out var v) ? float.Parse(v) : 0;
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static void SetFloat(string key, float value) => Set(key, value.ToString());
		public static void DeleteAll() => Set(null, null);

		static void Set(string key, string value)
		{
			if (key == null)
				keys.Clear();
			else
				keys[key] = value;
			if (file != null)
				File.WriteAllLines(file, keys.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		/// <summary>The level asked for last, by index or by name, until the host loads it.</summary>
		public static string levelAsked;
		public static bool quitAsked;

		public static void LoadLevel(int index) => levelAsked = index.ToString();
		public static void LoadLevel(string name) => levelAsked = name;
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void Quit() => quitAsked = true;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.Add("" + message);
			Console.WriteLine(message);
		}
	}
}
