// A plain stand-in for the part of Unity's API that src/ calls, with no renderer or physics engine.
// Members marked "Host" are not Unity's: example/Program.cs and the tests drive the game with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Object
{
	public bool destroyed;

	public static implicit operator bool(Object o) => o != null && !(o is Component c ? c.gameObject : o).destroyed;

	/// <summary>
	/// Copies only the name and position into a new object with no components, while Unity clones
	/// the whole object with its components.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = new GameObject(((GameObject)original).name);
		copy.transform.position = position;
		Application.objects.Add(copy);
		return copy;
	}

	// It leaves the scene at the end of the frame.
	public static void Destroy(Object o) => o.destroyed = true;
}

public class GameObject : Object
{
	public string name, tag;
	public List<Component> components = new();
	public Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public bool CompareTag(string tag) => this.tag == tag;

	// A method that returns IEnumerator runs as a coroutine.
	public void SendMessage(string method, object value = null)
	{
		foreach (Component c in components.ToList())
		{
			// GetMethod finds only public methods, so a private Update or Start is never called
			// here, though Unity calls those too.
			var m = c.GetType().GetMethod(method);
			if (m != null && m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator e)
			{
				Application.Run(e);
			}
		}
	}
}

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform => gameObject.transform;

	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

// Turns only about the vertical axis, as the scripts do.
public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation;

	public Vector3 eulerAngles => new(0f, (rotation.y % 360f + 360f) % 360f, 0f);

	public Vector3 up => Vector3.up;

	public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

	public void Rotate(float x, float y, float z) => rotation.y += y;

	public void LookAt(Transform target) => rotation.y = MathF.Atan2(target.position.x - position.x, target.position.z - position.z) * 180f / MathF.PI;
}

// An axis-aligned box.
public class Collider : Component
{
	public Vector3 size = new(1f, 1f, 1f);
	public bool isTrigger;
}

public class Collision
{
}

public class Rigidbody : Component
{
	public Vector3 velocity;

	// Mass 1.
	public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
}

public class Texture
{
}

public record WaitForSeconds(float seconds);

public class AddComponentMenu(string menu) : Attribute
{
}

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 forward = new(0f, 0f, 1f);
	public static Vector3 up = new(0f, 1f, 0f);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;

	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);

	public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

// The turn about the vertical axis, in degrees.
public record struct Quaternion(float y)
{
	public static Quaternion identity;

	public static Quaternion Euler(float x, float y, float z) => new(y);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		float a = q.y * MathF.PI / 180f, cos = MathF.Cos(a), sin = MathF.Sin(a);
		return new(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
	}
}

public static class Mathf
{
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

	// The short way round.
	public static float LerpAngle(float a, float b, float t) => Lerp(a, a + ((b - a) % 360f + 540f) % 360f - 180f, t);
}

public static class Time
{
	/// <summary>
	/// deltaTime stays fixed at 0.02, while in Unity it is the length of each frame.
	/// </summary>
	public static float deltaTime = 0.02f, time;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
	// Host: the axes held; buttons down, mouse and click in this frame.
	public static Dictionary<string, float> axes = new();
	public static HashSet<string> down = new();
	public static Vector3 mousePosition;
	public static bool click;

	public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);

	public static bool GetButtonDown(string button) => down.Contains(button);
}

public static class PlayerPrefs
{
	static string file = "PlayerPrefs.txt";
	static Dictionary<string, int> values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

	public static bool HasKey(string key) => values.ContainsKey(key);

	public static int GetInt(string key) => values.GetValueOrDefault(key);

	public static void SetInt(string key, int value) => values[key] = value;

	public static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
}

public record struct Rect(float x, float y, float width, float height);

public record GUIContent(string text, string tooltip);

public enum ScaleMode
{
	StretchToFill
}

public static class GUI
{
	public static string tooltip = "";
	// Host: what the last frame drew.
	public static List<string> drawn = new();

	public static bool Button(Rect r, string text) => Button(r, new GUIContent(text, ""));

	public static bool Button(Rect r, GUIContent content)
	{
		drawn.Add("Button " + content.text);
		Vector3 m = Input.mousePosition;
		// The mouse is tested directly against the rectangle, while Unity counts
		// Input.mousePosition from the bottom of the screen and GUI rectangles from the top.
		bool over = m.x >= r.x && m.x < r.x + r.width && m.y >= r.y && m.y < r.y + r.height;
		tooltip = over ? content.tooltip : tooltip;
		return over && Input.click;
	}

	public static void Label(Rect r, string text) => drawn.Add("Label " + text);

	public static void Box(Rect r, string text) => drawn.Add("Box " + text);

	public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend, float aspect) => drawn.Add("Texture");
}

public static class Application
{
	// Host: the scene builders in LoadLevel's order, the level and its objects.
	public static Action[] scenes;
	public static int loadedLevel;
	public static List<GameObject> objects = new();
	static int next = -1;
	static List<(IEnumerator, float)> routines = new();
	static HashSet<(Collider, Collider)> touching = new();

	public static void LoadLevel(int level) => next = level;

	// Host: builds that scene in place of the old and starts its scripts.
	public static void Load(int level)
	{
		next = -1;
		objects.Clear();
		routines.Clear();
		touching.Clear();
		loadedLevel = level;
		scenes[level]();
		Each("Start");
	}

	public static void Run(IEnumerator e)
	{
		if (e.MoveNext())
		{
			routines.Add((e, Time.time + (e.Current is WaitForSeconds w ? w.seconds : 0f)));
		}
	}

	static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

	static void Each(string method)
	{
		foreach (GameObject o in objects.ToList())
		{
			o.SendMessage(method);
		}
	}

	// Host: one frame of the game.
	public static void Frame()
	{
		Time.time += Time.deltaTime;
		GUI.drawn.Clear();
		GUI.tooltip = "";
		Each("Update");
		foreach (Rigidbody body in All<Rigidbody>())
		{
			body.velocity.y -= 9.81f * Time.deltaTime;
			body.transform.position += body.velocity * Time.deltaTime;
			Collider a = body.GetComponent<Collider>();
			foreach (Collider b in All<Collider>().Where(c => c != (object)a))
			{
				Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
				if (Math.Abs(d.x) * 2 >= s.x || Math.Abs(d.y) * 2 >= s.y || Math.Abs(d.z) * 2 >= s.z)
				{
					touching.Remove((a, b));
				}
				else if (b.isTrigger && touching.Add((a, b)))
				{
					// Only the trigger's object gets OnTriggerEnter, while Unity sends it to both
					// objects.
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
				else if (!b.isTrigger)
				{
					// A solid contact always puts the body on top of the other box, whatever side
					// it hit from, and only the body gets OnCollisionEnter, while Unity sends it
					// to both.
					body.transform.position.y = b.transform.position.y + s.y / 2;
					body.velocity.y = 0f;
					if (touching.Add((a, b)))
					{
						body.gameObject.SendMessage("OnCollisionEnter", new Collision());
					}
				}
			}
		}
		Each("LateUpdate");
		foreach (var r in routines.Where(r => r.Item2 <= Time.time).ToList())
		{
			routines.Remove(r);
			Run(r.Item1);
		}
		Each("OnGUI");
		Input.click = false;
		Input.down.Clear();
		objects.RemoveAll(o => o.destroyed);
		if (next >= 0)
		{
			Load(next);
		}
	}
}
