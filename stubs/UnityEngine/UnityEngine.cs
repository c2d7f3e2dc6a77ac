// A plain stand-in for the Unity engine, which is not on these machines: only the members that
// src/ and the example call, doing the plain work, and the engine's frame loop (class Engine) that
// the example, as the host, drives. What a player would see or hear is printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {

	public string name;
	internal bool destroyed;

	public static implicit operator bool (Object o)
	{
		return o != null && !o.destroyed;
	}

	// Destroy stops the sounds of what it removes
	public static void Destroy (GameObject obj)
	{
		foreach (AudioSource source in obj.components.OfType<AudioSource> ())
			source.Stop ();
		// The object goes at once here, whereas Unity destroys it only after the current frame's
		// Update loop.
		obj.destroyed = true;
		Engine.objects.Remove (obj);
	}

	public static void DontDestroyOnLoad (GameObject obj)
	{
		obj.kept = true;
	}
}

public class GameObject : Object {

	internal List<Component> components = new List<Component> ();
	internal bool kept;
	bool active = true;
	public Transform transform;

	public GameObject (string name)
	{
		this.name = name;
		transform = AddComponent (typeof(Transform)) as Transform;
		Engine.objects.Add (this);
	}

	public void SetActive (bool value)
	{
		active = value;
	}

	public bool activeInHierarchy {
		get { return this && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public Component AddComponent (Type type)
	{
		Component component = (Component)Activator.CreateInstance (type);
		component.gameObject = this;
		components.Add (component);
		return component;
	}

	public Component GetComponent (Type type)
	{
		return components.FirstOrDefault (type.IsInstanceOfType);
	}

	public Renderer renderer { get { return GetComponent (typeof(Renderer)) as Renderer; } }
	public AudioSource audio { get { return GetComponent (typeof(AudioSource)) as AudioSource; } }

	public static GameObject Find (string name)
	{
		return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
	}
}

public class Component : Object {

	public GameObject gameObject;

	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return gameObject.audio; } }
	public Collider2D collider2D { get { return GetComponent (typeof(Collider2D)) as Collider2D; } }

	public Component GetComponent (Type type)
	{
		return gameObject.GetComponent (type);
	}

	// the object itself, then its parents
	public Component GetComponentInParent (Type type)
	{
		Component found = null;
		for (Transform t = transform; t != null && !found; t = t.parent)
			found = t.gameObject.GetComponent (type);
		return found;
	}
}

public class MonoBehaviour : Component {

	internal HashSet<string> had = new HashSet<string> ();
	internal List<IEnumerator> coroutines = new List<IEnumerator> ();

	// calls a method of the script by its name, as Unity calls Awake, Start, Update and animation events
	internal object Call (string method)
	{
		MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return m == null ? null : m.Invoke (this, null);
	}

	// runs the named IEnumerator method up to its first yield; the frames step it on
	public void StartCoroutine (string methodName)
	{
		IEnumerator routine = (IEnumerator)Call (methodName);
		if (routine.MoveNext ())
			coroutines.Add (routine);
	}
}

public class Transform : Component {

	public Vector3 position;
	public Transform parent;
}

public struct Vector2 {

	public float x, y;

	public Vector2 (float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public static implicit operator Vector3 (Vector2 v)
	{
		return new Vector3 (v.x, v.y, 0);
	}
}

public struct Vector3 {

	public float x, y, z;

	public Vector3 (float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum KeyCode { None, Escape }

public struct Touch {

	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {

	public static int touchCount { get { return Engine.touch.HasValue ? 1 : 0; } }

	public static Touch GetTouch (int index)
	{
		// The index is ignored; Unity throws for an index at or above touchCount.
		return Engine.touch.Value;
	}

	public static bool GetKeyDown (KeyCode key)
	{
		return Engine.key == key;
	}
}

public class Camera : Component {

	public float aspect;

	public static Camera main { get { return Engine.Live<Camera> ().FirstOrDefault (); } }

	// screen = world
	public Vector3 ScreenToWorldPoint (Vector3 position)
	{
		return position;
	}
}

// a 1x1 box at its object's position
public class Collider2D : Component {

	public Bounds bounds { get { return new Bounds (transform.position, new Vector3 (1, 1, 0)); } }
}

public static class Physics2D {

	public static Collider2D OverlapPoint (Vector2 point)
	{
		Bounds at = new Bounds (point, new Vector3 (0, 0, 0));
		return Engine.Live<Collider2D> ().FirstOrDefault (c => c.bounds.Intersects (at));
	}
}

// a 1x1 box around its object's position
public class Renderer : Component {

	public Bounds bounds { get { return new Bounds (transform.position, new Vector3 (1, 1, 0)); } }
}

public class SpriteRenderer : Renderer {

	public Sprite sprite;
}

public class Sprite : Object {
}

// boxes in the plane of the 2D game: z is not looked at
public struct Bounds {

	public Vector3 center, size;

	public Bounds (Vector3 center, Vector3 size)
	{
		this.center = center;
		this.size = size;
	}

	public bool Intersects (Bounds other)
	{
		return Math.Abs (center.x - other.center.x) <= (size.x + other.size.x) / 2
			&& Math.Abs (center.y - other.center.y) <= (size.y + other.size.y) / 2;
	}
}

// plays its clip: a list of (time, method name) events, called on its object's scripts as its time passes them
public class Animator : Component {

	public float speed = 1;
	public List<(float time, string method)> clip = new List<(float, string)> ();
	Dictionary<string, float> parameters = new Dictionary<string, float> ();
	float time;

	public void SetFloat (string name, float value)
	{
		parameters[name] = value;
	}

	internal void Step ()
	{
		float from = time;
		time += speed * Time.deltaTime;
		foreach (var e in clip)
			if (e.time >= from && e.time < time)
				foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour> ().ToList ())
					script.Call (e.method);
	}
}

public class AudioClip : Object {
}

public class AudioSource : Component {

	public AudioClip clip;
	public bool loop;
	public float volume = 1;
	public bool isPlaying;

	public void Play ()
	{
		Console.WriteLine ("play " + clip.name);
		isPlaying = true;
	}

	public void Stop ()
	{
		if (isPlaying)
			Console.WriteLine ("stop " + clip.name);
		isPlaying = false;
	}
}

public static class Application {

	// destroys every object not kept by DontDestroyOnLoad and builds the level that the host registered
	public static void LoadLevel (int index)
	{
		foreach (GameObject o in Engine.objects.ToList ())
			if (!o.kept)
				Object.Destroy (o);
		Engine.levels[index] ();
		Console.WriteLine ("level " + index);
	}

	public static void Quit ()
	{
		Console.WriteLine ("quit");
		Engine.quit = true;
	}

	public static void OpenURL (string url)
	{
		Console.WriteLine ("open " + url);
	}
}

public static class Debug {

	public static void Log (object message)
	{
		Console.WriteLine (message);
	}
}

public static class Time {

	/// <summary>
	/// Fixed at 0.1 s and settable here; in Unity it is read-only and measured each frame.
	/// </summary>
	public static float deltaTime = 0.1f;
}

public class WaitForSeconds {

	internal float seconds;

	public WaitForSeconds (float seconds)
	{
		this.seconds = seconds;
	}
}

// The host's side: the levels' builders, this frame's touch or key, and the frame itself.
public static class Engine {

	public static List<GameObject> objects = new List<GameObject> ();
	public static Action[] levels;
	public static Touch? touch;
	public static KeyCode key;
	public static bool quit;

	internal static List<T> Live<T> ()
	{
		return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();
	}

	// Awake, then Start, once for each active script that has not had them, then Update;
	// then coroutines and animators step on
	public static void Frame ()
	{
		foreach (string step in new[] { "Awake", "Start", "Update" })
			foreach (MonoBehaviour script in Live<MonoBehaviour> ())
				if (script.gameObject.activeInHierarchy && (script.had.Add (step) || step == "Update"))
					script.Call (step);
		foreach (MonoBehaviour script in Live<MonoBehaviour> ())
			foreach (IEnumerator routine in script.coroutines.ToList ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait != null && (wait.seconds -= Time.deltaTime) > 1e-4f)	// 1e-4: what float steps leave over
					continue;
				if (!routine.MoveNext ())
					script.coroutines.Remove (routine);
			}
		foreach (Animator animator in Live<Animator> ())
			animator.Step ();
		touch = null;
		key = KeyCode.None;
	}
}
}
