// Stand-in for the Unity engine, with the host's side (Player).
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	internal bool dead;
	public virtual string name { get; set; }
	public HideFlags hideFlags;
	public static implicit operator bool(Object o) => o is not null && !o.dead && (o is not Component c || c.gameObject);

	/// <summary>
	/// Unlike Unity, the clone keeps the original's name without "(Clone)" and is always active,
	/// even when the original is inactive; components are copied field by field, so their
	/// references still point at the original's objects.
	/// </summary>
	public static GameObject Instantiate(GameObject original)
	{
		var g = (GameObject)original.MemberwiseClone();
		g.comps = original.comps.Select(c => (Component)c.MemberwiseClone()).ToList();
		g.comps.ForEach(c => c.gameObject = g);
		g.transform.parent = null;
		g.activeSelf = true;
		Player.objects.Add(g);
		original.transform.kids.ForEach(k => Instantiate(k.gameObject).transform.parent = g.transform);
		return g;
	}

	/// <summary>
	/// Unlike Unity, which destroys at the end of the frame and then calls OnDestroy, this removes
	/// a GameObject at once and calls only OnDisable; a destroyed component stays in the comps
	/// list.
	/// </summary>
	public static void Destroy(Object o)
	{
		if (!o) return;
		o.dead = true;
		if (o is not GameObject g) return;
		foreach (var b in g.comps.OfType<MonoBehaviour>()) Player.Call(b, "OnDisable");
		g.transform.kids.ForEach(k => Destroy(k.gameObject));
		Player.objects.Remove(g);
	}

	public static void DestroyImmediate(Object o) => Destroy(o);
}

public class GameObject : Object
{
	internal List<Component> comps = new();
	public string tag = "Untagged";
	public bool activeSelf = true;
	internal bool live => activeSelf && (!transform.parent || transform.parent.gameObject.live);

	public GameObject(string name)
	{
		this.name = name;
		AddComponent<Transform>();
		Player.objects.Add(this);
	}

	public Transform transform => (Transform)comps[0];
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		comps.Add(c);
		return c;
	}
	/// <summary>
	/// Only sets the flag; Unity also calls OnEnable or OnDisable at once.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
	public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
	public T[] GetComponentsInChildren<T>() => comps.OfType<T>().Concat(transform.kids.SelectMany(k => k.gameObject.GetComponentsInChildren<T>())).ToArray();
	public static GameObject Find(string name) => Player.objects.FirstOrDefault(g => g.live && g.name == name);

	public void SendMessage(string methodName, object value)
	{
		foreach (var b in comps.OfType<MonoBehaviour>()) Player.Call(b, methodName, value);
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public override string name => gameObject.name;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
}

public class MonoBehaviour : Component
{
	public bool enabled = true;
	public void Invoke(string methodName, float time) => Player.routines.Add((this, Later(methodName, time)));

	IEnumerator Later(string methodName, float time)
	{
		yield return new WaitForSeconds(time);
		Player.Call(this, methodName);
	}
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation;
	public Transform parent;
	internal List<Transform> kids => Player.objects.Select(g => g.transform).Where(t => t.parent == this).ToList();
	/// <summary>
	/// Gives the world position, ignoring the parent, unlike Unity.
	/// </summary>
	public Vector3 localPosition => position;
	public Quaternion localRotation { get => rotation; set => rotation = value; }
	public int childCount => kids.Count;
	public Transform GetChild(int index) => kids[index];
	public void Translate(Vector3 v) => position += v;
	public void Rotate(Vector3 axis, float angle) => rotation = rotation with { z = rotation.z + axis.z * angle };

	/// <summary>
	/// The axis is ignored and the turn is always about z; unlike Unity, rotation is left
	/// unchanged.
	/// </summary>
	public void RotateAround(Vector3 point, Vector3 axis, float angle)
	{
		var r = angle / Mathf.Rad2Deg;
		var d = position - point;
		position = point + new Vector3(d.x * MathF.Cos(r) - d.y * MathF.Sin(r), d.x * MathF.Sin(r) + d.y * MathF.Cos(r), d.z);
	}
}

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 back => new(0, 0, -1);
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 down => new(0, -1, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

// Plain: Euler angles in degrees, and turns are about z.
public record struct Quaternion(float x, float y, float z)
{
	public static Quaternion Euler(float x, float y, float z) => new(x, y, z);
	public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
}

public record struct Color(float r, float g, float b, float a);

public record struct Color32(byte r, byte g, byte b, byte a)
{
	public static implicit operator Color(Color32 c) => new(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public static class Mathf
{
	public const float Rad2Deg = 180 / MathF.PI;
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Time
{
	internal static int frame;
	/// <summary>
	/// Fixed at 0.02 s; in Unity deltaTime changes from frame to frame.
	/// </summary>
	public const float deltaTime = 0.02f;
	public static float time => frame * deltaTime;
}

public static class Screen { public static int width = 1080, height = 1920; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Input
{
	public static bool down, up;
	public static float mouseX;
	public static bool GetMouseButtonDown(int button) => down;
	public static bool GetMouseButtonUp(int button) => up;
	public static float GetAxis(string axisName) => mouseX;
}

public class Renderer : Component
{
	Material m;
	public Material material { get => m ??= new Material(null); set => m = value; }
}

public class Material : Object
{
	public Dictionary<string, object> values = new();
	public Color color;
	public Material(Shader shader) { }
	public void SetColor(string name, Color value) => values[name] = value;
	public void SetFloat(string name, float value) => values[name] = value;
	public void SetTexture(string name, Texture value) => values[name] = value;
}

public class Shader : Object
{
	public bool isSupported = true;
	/// <summary>
	/// Gives a new shader for any name, where Unity gives null for an unknown one.
	/// </summary>
	public static Shader Find(string name) => new() { name = name };
}

public class Texture : Object { }
public class Texture2D : Texture { }

public class RenderTexture : Texture
{
	public int width, height;
	public static RenderTexture GetTemporary(int width, int height) => new() { width = width, height = height };
	public static void ReleaseTemporary(RenderTexture rt) { }
}

public static class Graphics { public static void Blit(Texture source, RenderTexture dest, Material mat = null, int pass = 0) { } }

public static class SystemInfo { public static bool supportsImageEffects = true; }

public enum HideFlags { HideAndDontSave }
public class ExecuteInEditMode : Attribute { }
public class RangeAttribute(float min, float max) : Attribute { }
public class Collider : Component { public bool enabled = true; }
public class SphereCollider : Collider { }
public class AudioClip : Object { }

public class Rigidbody : Component
{
	public Vector3 velocity;
	public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
}

public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Debug.Log("sound: " + clip.name); }

public class WaitForSeconds(float seconds) { internal float end = Time.time + seconds; }

public static class Player
{
	public static readonly List<GameObject> objects = new();
	static readonly HashSet<MonoBehaviour> woken = new(), started = new();
	internal static readonly List<(MonoBehaviour b, IEnumerator e)> routines = new();

	internal static object Call(MonoBehaviour b, string method, params object[] args) =>
		b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

	public static void Frame()
	{
		var live = objects.Where(g => g.live).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
		// Awake and OnEnable run at the next frame, not during Instantiate as in Unity.
		foreach (var b in live.Where(woken.Add))
		{
			Call(b, "Awake");
			Call(b, "OnEnable");
		}
		foreach (var b in live.Where(b => b.enabled && started.Add(b)))
			if (Call(b, "Start") is IEnumerator e) routines.Add((b, e));
		foreach (var method in new[] { "FixedUpdate", "Update" })
			foreach (var b in live.Where(b => b && b.enabled)) Call(b, method);
		foreach (var r in routines.ToList())
			if (!r.b || !(r.e.Current is WaitForSeconds w && w.end > Time.time) && !r.e.MoveNext()) routines.Remove(r);
		foreach (var b in live.Where(b => b && b.enabled))
			Call(b, "OnRenderImage", new RenderTexture { width = Screen.width, height = Screen.height }, null);
		Input.down = Input.up = false;
		Time.frame++;
	}
}
